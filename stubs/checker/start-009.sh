#!/bin/sh
# Start of 009_SelbeNor against its stand-ins: the serial kit pairs /dev/ttyUSB90 (Checker) and
# /dev/ttyUSB91 (SinuTest), the Checker bench stand-in (Checker + SinuTest board wired together)
# on their other ends, and the Extranet stand-in's data file under /tmp.
# Usage: stubs/checker/start-009.sh   (from the repository root; needs an X display or xvfb-run)
set -e
dotnet build stubs/checker/checker.csproj -v q -nologo >/dev/null
dotnet build 009_SelbeNor/009_SelbeNor.csproj -v q -nologo >/dev/null
K1=$(stubs/serial/vport.sh 90)
K2=$(stubs/serial/vport.sh 91)
LD_PRELOAD=$PWD/stubs/serial/ptyshim.so mono stubs/checker/bin/Debug/checker.exe /tmp/vport90 --sinutest /tmp/vport91 --state /tmp/checker-009.state "$@" > /tmp/checker-009.log &
DEV=$!
trap 'kill $DEV $K1 $K2' EXIT
sleep 1
# The program scans the USB serial ports: keep it to this kit's.
export GARRALIA_DEVICE_PORTS='^/dev/ttyUSB9[01]$'
export EXTRANET_DATA_FILE=${EXTRANET_DATA_FILE:-/tmp/extranet-009.xml}
export LD_PRELOAD=$PWD/stubs/serial/ptyshim.so MONO_IOMAP=all
mono 009_SelbeNor/bin/Debug/SelbeNor.exe
