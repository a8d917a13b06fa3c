#!/usr/bin/env bash
# Serial kit (stand-in for a real serial cable): builds the pty shim and makes a virtual null-modem.
#   stubs/serial/vport.sh NN   ->  /dev/ttyUSBNN (the program's end) <-> /tmp/vportNN (the device stand-in's end)
# Programs under Mono open /dev/ttyUSBNN with LD_PRELOAD=stubs/serial/ptyshim.so (modem-line ioctls of a pty).
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyshim.so" ] || gcc -shared -fPIC -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
n=${1:?port number}
socat pty,raw,echo=0,link=/dev/ttyUSB$n pty,raw,echo=0,link=/tmp/vport$n >/dev/null 2>&1 &
for i in $(seq 50); do [ -e /dev/ttyUSB$n ] && [ -e /tmp/vport$n ] && break; sleep 0.1; done
echo $!
