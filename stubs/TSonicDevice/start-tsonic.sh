#!/bin/sh
# Start of 017_SensorReadOut with the stand-ins of its T-Sonic tabs as well: a T-Sonic1 on
# /dev/ttyUSB170 and a T-Sonic9 on /dev/ttyUSB171 (serial kit), the QC unit hearing them on the
# program's Host address (127.0.17.1: server 5001, records 3493), and the QC unit's USB network
# interface, which the tabs recognise by its DNS suffix garralia270.net: the program runs in its
# own mount namespace where /etc/resolv.conf names that suffix (this machine's file is not touched).
# Then stubs/SensorReadoutDevice/start-017.sh (the Sensor tab's unit, the config, the program).
# Usage: stubs/TSonicDevice/start-tsonic.sh   (from the repository root, as root; needs an X display or xvfb-run)
#        QC_EQNR=200000017 ... for a QC200 (the T-Sonic9 tab's reference; 270... is a GARRALIA270, the T-Sonic1 tab's)
set -e
STUB="$(cd "$(dirname "$0")" && pwd)"
REPO="$(cd "$STUB/../.." && pwd)"
HOST=127.0.17.1
QC_EQNR=${QC_EQNR:-270000017}
PROBE_EQNR=${PROBE_EQNR:-400000017}
dotnet build "$STUB/TSonicDevice.csproj" -v q -nologo >/dev/null
# The QC unit and its probe, registered and calibrated on the Extranet stand-in (its data file beside the program).
DATA="$REPO/017_SensorReadOut/bin/Debug/extranet-data.xml"
mkdir -p "$(dirname "$DATA")"
[ -f "$DATA" ] || cp "$REPO/stubs/WebserviceInterface/extranet-seed.xml" "$DATA"
if ! grep -q "equipment_no=\"$QC_EQNR\"" "$DATA"; then
    ROW="<device id=\"90$(echo $QC_EQNR | cut -c1)\" equipment_no=\"$QC_EQNR\" type=\"0\" calibrated_on=\"$(date -d '-1 month' +%Y-%m-%d)\" calibration_due=\"$(date -d '+11 months' +%Y-%m-%d)\" />"
    perl -0pi -e "s#<devices />#<devices>$ROW</devices>#; s#<devices>(?!$ROW)#<devices>$ROW#" "$DATA"
fi
if ! grep -q "equipment_no=\"$PROBE_EQNR\"" "$DATA"; then
    ROW="<measuring_device id=\"917\" type=\"MDT_TS_PROBE\" equipment_no=\"$PROBE_EQNR\" calibrated_on=\"$(date -d '-1 month' +%Y-%m-%d)\" calibrated_till=\"$(date -d '+11 months' +%Y-%m-%d)\" />"
    grep -q "<measuring_devices" "$DATA" || perl -0pi -e 's#</extranet>#  <measuring_devices />\n</extranet>#' "$DATA"
    perl -0pi -e "s#<measuring_devices />#<measuring_devices>$ROW</measuring_devices>#; s#<measuring_devices>(?!$ROW)#<measuring_devices>$ROW#" "$DATA"
fi
P1=$("$REPO/stubs/serial/vport.sh" 170)
P9=$("$REPO/stubs/serial/vport.sh" 171)
LD_PRELOAD="$REPO/stubs/serial/ptyshim.so" mono "$STUB/bin/Debug/TSonicDevice.exe" $HOST $QC_EQNR $PROBE_EQNR /tmp/vport170 /tmp/vport171 &
QC=$!
trap 'kill $QC $P1 $P9 2>/dev/null' EXIT
{ echo "search garralia270.net"; grep -v '^search' /etc/resolv.conf; } > /tmp/017-tsonic-resolv.conf
export LD_PRELOAD="$REPO/stubs/serial/ptyshim.so" GARRALIA_DEVICE_PORTS='^/dev/ttyUSB17[01]$'
cd "$REPO"
unshare -m sh -c "mount --bind /tmp/017-tsonic-resolv.conf /etc/resolv.conf && exec sh stubs/SensorReadoutDevice/start-017.sh"
