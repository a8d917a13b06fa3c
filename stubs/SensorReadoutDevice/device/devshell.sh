#!/bin/sh
# Stands in for the shell of the GARRALIA270 unit (a small Linux box reached by SSH as root).
# The private sshd of start-017.sh runs this as the forced command of every login. The unit's
# file system is the directory given as $1: /sbin/... and /etc/... in the commands are mapped
# into it, and the unit's commands that would touch this machine (date -s, ps, pidof) are the
# stand-ins in device/bin. An exec request runs one command (scp -t for uploads); a shell
# session runs each line it is sent.
ROOT="$1"
HERE="$(cd "$(dirname "$0")" && pwd)"
export DEVROOT="$ROOT"
mkdir -p "$ROOT/sbin" "$ROOT/etc/init.d" "$ROOT/run"
[ -f "$ROOT/device.conf" ] && . "$ROOT/device.conf"
export PATH="$HERE/bin:$ROOT/sbin:/usr/bin:/bin"
cd "$ROOT"

# /sbin and /etc (as a path or a path's start, also quoted) are mapped into the unit's root.
map() { sed -E "s#(^|[[:space:]\"'=])/(sbin|etc)(/|[[:space:]\"']|\$)#\1$ROOT/\2\3#g"; }

if [ -n "$SSH_ORIGINAL_COMMAND" ]; then
    cmd=$(printf '%s' "$SSH_ORIGINAL_COMMAND" | map)
    echo "exec: $cmd" >>"$ROOT/run/commands.log"
    case "$cmd" in
        scp\ *) exec sh -c "$cmd" ;;
    esac
    exec sh -c "$cmd"
fi

# Lines already sent are still run when the session is closed right after sending them.
trap '' HUP
while IFS= read -r line; do
    line=$(printf '%s' "$line" | tr -d '\r' | map)
    case "$line" in *[![:space:]]*) ;; *) continue ;; esac
    sh -c "$line" >>"$ROOT/run/console.log" 2>&1
done
