#!/bin/sh
# Start of 017_SensorReadOut against its stand-ins: the GARRALIA270 unit (start-device.sh: SSH on
# 127.0.17.1:2217, sensorReadout on 127.0.17.1:5000) and the Extranet stand-in's data file beside
# the program. The program's build output gets the sensor list (data/), the server program to
# upload (Resources/sensorReadout) and a config pointed at the unit stand-in.
# Usage: stubs/SensorReadoutDevice/start-017.sh   (from the repository root, as root; needs an X display or xvfb-run)
set -e
STUB="$(cd "$(dirname "$0")" && pwd)"
RUN=/tmp/017-device
"$STUB/start-device.sh" "$RUN"
trap '"$STUB/start-device.sh" stop "$RUN"' EXIT
dotnet build 017_SensorReadOut/017_SensorReadOut.csproj -v q -nologo >/dev/null
BIN=017_SensorReadOut/bin/Debug
mkdir -p "$BIN/Resources"
cp "$STUB/device/sensorReadout" "$BIN/Resources/sensorReadout"
[ -f "$BIN/sensors.csv" ] || cp "$STUB/data/sensors.csv" "$STUB/data/sensor_sn.csv" "$BIN/"
sed -i -e 's|<value>192.168.200.1</value>|<value>127.0.17.1</value>|' \
       -e 's|key="DotNetSSH.Port" value="22"|key="DotNetSSH.Port" value="2217"|' \
       -e "s|key=\"DotNetSSH.KeyFile\" value=\"\"|key=\"DotNetSSH.KeyFile\" value=\"$RUN/client_key\"|" "$BIN/SensorReadout.exe.config"
MONO_IOMAP=all mono "$BIN/SensorReadout.exe"
