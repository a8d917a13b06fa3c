#!/bin/sh
# Start of 002_SonaVuManagement against its stand-ins (the SonaVu camera and the vendor's file
# server on 127.0.2.1, the Extranet stand-in's data file beside the program).
# Usage: stubs/SonaVuCamera/start-002.sh   (from the repository root; needs an X display or xvfb-run)
set -e
dotnet build stubs/SonaVuCamera/SonaVuCamera.csproj -v q -nologo >/dev/null
dotnet build 002_SonaVuManagement/002_SonaVuManagement.csproj -v q -nologo >/dev/null
BIN=002_SonaVuManagement/bin/Debug
# Point the program's address settings at the stand-ins (in the build output only).
sed -i -e 's|<value>192.168.100.80</value>|<value>127.0.2.1</value>|' \
       -e 's|<value>ftp.vendor.example</value>|<value>127.0.2.1:8009</value>|' $BIN/SonaVuManagement.exe.config
mono stubs/SonaVuCamera/bin/Debug/SonaVuCamera.exe http://127.0.2.1:8008/ http://127.0.2.1:8009/ SV20-21150042 1.4.2 2026-03-02 &
CAM=$!
trap 'kill $CAM' EXIT
sleep 1
mono $BIN/SonaVuManagement.exe
