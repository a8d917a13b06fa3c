#!/bin/sh
# Start of 006_MisaRel (the ObmeRex bench) with its stand-ins: the SinuTest board on /dev/ttyUSB60
# (serial kit), the GARRALIA270 device on 127.0.6.1 (SSH 2261) wired to it, the update package
# server (the FTP stand-in on 127.0.6.1:2121 with SDT270 version 830: rootfs, FPGA 380, kernel 2640)
# listed in the Extranet stand-in's data file, devcon and xdg-open. Everything stays on loopback.
# Usage: stubs/GARRALIA270/start-006.sh   (from the repository root, after `dotnet build Embedded.sln`;
#        needs an X display or xvfb-run)
set -e
REPO="$(cd "$(dirname "$0")/../.." && pwd)"
IP=127.0.6.1
SSH=2261
BIN="$REPO/006_MisaRel/bin/Debug"
DATA=${EXTRANET_DATA_FILE:-/tmp/extranet-006.xml}
CABLE=/tmp/006-sinutest-cable
PKG=/tmp/update006

P=$("$REPO/stubs/serial/vport.sh" 60)
LD_PRELOAD="$REPO/stubs/serial/ptyshim.so" mono "$REPO/stubs/sinutest/bin/Debug/sinutest.exe" /tmp/vport60 --serial 560001234 --cable $CABLE >/tmp/006-sinutest.log &
S=$!
sleep infinity | mono "$REPO/stubs/GARRALIA270/bin/Debug/GARRALIA270Stub.exe" $IP $SSH $CABLE >/tmp/006-device.log &
D=$!
mkdir -p $PKG/SDT270/830
for f in rootfs.arm_nofpu.jffs2.r830:300000 sdt270.bit.r380:200000 uImage.r2640:150000; do
    [ -f $PKG/SDT270/830/${f%%:*} ] || head -c ${f##*:} /dev/urandom > $PKG/SDT270/830/${f%%:*}
done
mono "$REPO/stubs/CertificateFtpServer/bin/Debug/certificate-ftp.exe" --ip $IP --port 2121 --root $PKG >/tmp/006-ftp.log &
F=$!
trap 'kill $S $D $F $P 2>/dev/null; pkill -P $$ -x sleep' EXIT
if [ ! -f "$DATA" ]; then
    cp "$REPO/stubs/WebserviceInterface/extranet-seed.xml" "$DATA"
    IMG='<image fileName="%s" filePath="/SDT270/830" version="%s" ftpHost="'$IP':2121" ftpUserName="update" ftpPassword="update" />'
    ROWS=$(printf "$IMG$IMG$IMG" rootfs.arm_nofpu.jffs2.r830 830 sdt270.bit.r380 380 uImage.r2640 2640)
    perl -0pi -e "s#</extranet>#  <softwares><software code=\"SDT270\" version=\"830\">$ROWS</software></softwares>\n</extranet>#" "$DATA"
fi
# the device address settings (USB network 192.168.200.1 in the code) point at the stand-in
sed -i "s/192.168.200.1/$IP/" "$BIN/MisaRel.exe.config"
# the report folder the code writes into (it makes none)
mkdir -p "$BIN/resources" "$HOME/GARRALIA/MisaRel/Reports"
ln -sf "$REPO/stubs/devcon/devcon" "$BIN/resources/devcon.exe"
cd "$BIN"
PATH="$REPO/stubs/xdg-open:$PATH" EXTRANET_DATA_FILE="$DATA" FSM_SSH_PORT=$SSH GARRALIA_DEVICE_PORTS='ttyUSB6[0-9]$' \
LD_PRELOAD="$REPO/stubs/serial/ptyshim.so" MONO_IOMAP=all mono MisaRel.exe
