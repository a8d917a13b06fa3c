#!/bin/sh
# Start of 017_SensorReadOut with the CONMONSense sensor stand-in besides the Sensor tab's ones:
# the serial kit's pair /dev/ttyUSB176 (the program's end) <-> /tmp/vport176 (the sensor's), the
# port detection narrowed to ttyUSB176..179, and the Extranet stand-in on a data file holding a
# system manager (sign in as manager / manager123 to save and write sensors) and the measuring
# instruments of a verification; then stubs/SensorReadoutDevice/start-017.sh starts the rest and
# the program.
# Usage: stubs/CONMONSenseSensor/start-017-conmonsense.sh   (from the repository root, as root; needs an X display or xvfb-run)
# Started this way the sensor runs in the background; started by hand
# (mono stubs/CONMONSenseSensor/bin/Debug/CONMONSenseSensor.exe /tmp/vport176 [--type N]) it takes
# commands on stdin (state, set <hex address> <value>, quit).
set -e
STUB="$(cd "$(dirname "$0")" && pwd)"
RUN=/tmp/017-conmonsense
dotnet build "$STUB/CONMONSenseSensor.csproj" -v q -nologo >/dev/null
mkdir -p "$RUN"
[ -f "$RUN/extranet-data.xml" ] || cp "$STUB/extranet-conmonsense.xml" "$RUN/extranet-data.xml"
SOCAT=$(stubs/serial/vport.sh 176)
export LD_PRELOAD="$PWD/stubs/serial/ptyshim.so" MONO_IOMAP=all
export GARRALIA_DEVICE_PORTS='^/dev/ttyUSB17[6-9]$'
export EXTRANET_DATA_FILE="$RUN/extranet-data.xml"
mono "$STUB/bin/Debug/CONMONSenseSensor.exe" /tmp/vport176 ${SENSOR_TYPE:+--type $SENSOR_TYPE} >"$RUN/sensor.log" 2>&1 &
SENSOR=$!
trap 'kill $SENSOR $SOCAT' EXIT
sleep 1
sh stubs/SensorReadoutDevice/start-017.sh
