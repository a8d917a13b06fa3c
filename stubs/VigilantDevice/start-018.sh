#!/bin/sh
# Start of 018_VigilantManagement against its stand-ins (the Vigilant device and the vendor's
# file server on 127.0.18.1, the Extranet stand-in's data file beside the program).
# Usage: stubs/VigilantDevice/start-018.sh   (from the repository root; needs an X display or xvfb-run)
set -e
dotnet build stubs/VigilantDevice/VigilantDevice.csproj -v q -nologo >/dev/null
dotnet build stubs/VendorFileServer/VendorFileServer.csproj -v q -nologo >/dev/null
dotnet build 018_VigilantManagement/018_VigilantManagement.csproj -v q -nologo >/dev/null
BIN=018_VigilantManagement/bin/Debug
# Point the program's address settings at the stand-ins (in the build output only).
sed -i -e 's|<value>10.8.2.150;192.168.0.150</value>|<value>127.0.18.1:8018</value>|' \
       -e 's|<value>ftp.vendor.example</value>|<value>127.0.18.1:8019</value>|' $BIN/VigilantManagement.exe.config
mono stubs/VigilantDevice/bin/Debug/VigilantDevice.exe http://127.0.18.1:8018/ vigilant 20240117 117 2.4.1-release &
DEV=$!
mono stubs/VendorFileServer/bin/Debug/VendorFileServer.exe http://127.0.18.1:8019/ 20240117:117:2026-03-02 &
FS=$!
trap 'kill $DEV $FS' EXIT
sleep 1
mono $BIN/VigilantManagement.exe
