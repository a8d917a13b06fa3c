#!/bin/sh
# Stand-in for the RAPsodyBox's SSH server: a private sshd (Debian's openssh-server) on
# 127.0.0.1:PORT (default 2208) with its own host key and config, whose only account is the box's
# user pi (password raspberry, created here when missing); every command it is sent runs the box
# stand-in (rapsodybox.exe) on the box state in STATE_DIR. Needs root (sshd, useradd).
# Usage: stubs/rapsodybox/start-sshd.sh [PORT] [STATE_DIR]   (from the repository root)
# Stops with: kill $(cat STATE_DIR/sshd.pid)
set -e
PORT=${1:-2208}
STATE=${2:-/tmp/rapsodybox-$PORT}
HERE=$(cd "$(dirname "$0")" && pwd)
dotnet build "$HERE/rapsodybox.csproj" -v q -nologo >/dev/null
id pi >/dev/null 2>&1 || useradd -M -s /bin/sh pi
echo 'pi:raspberry' | chpasswd
mkdir -p "$STATE/bin" /run/sshd
cp "$HERE"/bin/Debug/rapsodybox.exe "$STATE/bin/"
[ -f "$STATE/host_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$STATE/host_key"
mono "$STATE/bin/rapsodybox.exe" "$STATE/box" --init 00000000c0ffee42 1.4.2
chown -R pi "$STATE/box"
usermod -d "$STATE/box" pi 2>/dev/null || true
cat > "$STATE/sshd_config" <<CONF
Port $PORT
ListenAddress 127.0.0.1
HostKey $STATE/host_key
PidFile $STATE/sshd.pid
AllowUsers pi
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
UsePAM no
PermitRootLogin no
AuthorizedKeysFile none
ForceCommand /usr/bin/mono $STATE/bin/rapsodybox.exe $STATE/box
LogLevel ERROR
CONF
[ -f "$STATE/sshd.pid" ] && kill "$(cat "$STATE/sshd.pid")" 2>/dev/null || true
/usr/sbin/sshd -f "$STATE/sshd_config" -E "$STATE/sshd.log"
echo "RAPsodyBox stand-in: ssh pi@127.0.0.1 -p $PORT (password raspberry), state in $STATE/box"
