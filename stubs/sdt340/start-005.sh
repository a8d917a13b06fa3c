#!/bin/sh
# Start of 005_MimeLia against its stand-ins: the serial kit pair /dev/ttyUSB50 (SinuTest), the
# SDT340 bench stand-in (SDT340 command server on 127.0.5.1:3492 + SinuTest board wired to it) on
# the pair's other end, the program's SDT340 address pointed at 127.0.5.1, and the Extranet
# stand-in's data file under /tmp. Sign in as operator / operator123.
# Usage: stubs/sdt340/start-005.sh   (from the repository root; needs an X display or xvfb-run)
set -e
dotnet build stubs/sdt340/sdt340.csproj -v q -nologo >/dev/null
dotnet build 005_MimeLia/005_MimeLia.csproj -v q -nologo >/dev/null
BIN=005_MimeLia/bin/Debug
sed -i -e 's|<value>192.168.210.1</value>|<value>127.0.5.1</value>|' $BIN/MimeLia.exe.config
K1=$(stubs/serial/vport.sh 50)
LD_PRELOAD=$PWD/stubs/serial/ptyshim.so mono stubs/sdt340/bin/Debug/sdt340.exe 127.0.5.1 --sinutest /tmp/vport50 > /tmp/sdt340-005.log &
DEV=$!
trap 'kill $DEV $K1' EXIT
sleep 1
# The program lists the USB serial ports: keep it to this kit's.
export GARRALIA_DEVICE_PORTS='^/dev/ttyUSB50$'
export EXTRANET_DATA_FILE=${EXTRANET_DATA_FILE:-/tmp/extranet-005.xml}
export LD_PRELOAD=$PWD/stubs/serial/ptyshim.so MONO_IOMAP=all
mono $BIN/MimeLia.exe
