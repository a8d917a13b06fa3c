#!/bin/sh
# Stands in for Windows' devcon.exe (enable/disable a USB device): prints what it would do.
echo "devcon $*: 1 device(s) ${1}d."
