#!/bin/sh
# Start of 008_NorroVex against its stand-ins: the RAPsodyBox (private sshd on 127.0.0.1:2208,
# start-sshd.sh) and the Extranet stand-in's data file beside the program.
# Usage: stubs/rapsodybox/start-008.sh   (from the repository root, as root; needs an X display or xvfb-run)
set -e
sh stubs/rapsodybox/start-sshd.sh 2208 /tmp/rapsodybox-2208
dotnet build 008_NorroVex/008_NorroVex.csproj -v q -nologo >/dev/null
BIN=008_NorroVex/bin/Debug
# Point the program's box address settings at the stand-in (in the build output only).
sed -i -e 's|<value>10.10.10.10</value>|<value>127.0.0.1</value>|' \
       -e '/name="RAPsodyBox_SSHPort"/{n;s|<value>22</value>|<value>2208</value>|}' $BIN/NorroVex.exe.config
trap 'kill $(cat /tmp/rapsodybox-2208/sshd.pid)' EXIT
mono $BIN/NorroVex.exe
