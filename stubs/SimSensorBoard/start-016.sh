#!/bin/sh
# Start of 016_SeltaLix against the SimSensor board stand-in on the serial kit: /dev/ttyUSB160 for
# the program, /tmp/vport160 for the board. The port detection is narrowed to ttyUSB160..169.
# Usage: stubs/SimSensorBoard/start-016.sh   (from the repository root; needs an X display or xvfb-run)
# Started this way the board runs in the background; started by hand it takes commands on stdin
# (state, ext <dBuV>, temp <C>, mute, unmute, quit).
set -e
dotnet build stubs/SimSensorBoard/SimSensorBoard.csproj -v q -nologo >/dev/null
SOCAT=$(stubs/serial/vport.sh 160)
export LD_PRELOAD="$PWD/stubs/serial/ptyshim.so" MONO_IOMAP=all
export GARRALIA_DEVICE_PORTS='^/dev/ttyUSB16[0-9]$'
mono stubs/SimSensorBoard/bin/Debug/SimSensorBoard.exe /tmp/vport160 &
BOARD=$!
trap 'kill $BOARD $SOCAT' EXIT
sleep 1
mono 016_SeltaLix/bin/Debug/SeltaLix.exe
