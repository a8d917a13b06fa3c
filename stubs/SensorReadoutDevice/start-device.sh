#!/bin/sh
# Starts the stand-in of the GARRALIA270 unit for 017_SensorReadOut's Sensor tab: a private sshd
# (its own config and host key, port 2217 on 127.0.17.1, sign-in as root with the key made here,
# every login running device/devshell.sh on the unit's file system under $RUN/root) and the
# unit's measuring application. The sensorReadout server (SensorReadoutDevice.exe) is started
# on the unit by the program itself, on 127.0.17.1:5000.
# Usage: stubs/SensorReadoutDevice/start-device.sh [run dir]   (from the repository root, as root;
#        DEVICE_SSH_PORT, DEVICE_SERVER_PORT change the ports 2217 and 5000)
#        stubs/SensorReadoutDevice/start-device.sh stop [run dir]
set -e
STUB="$(cd "$(dirname "$0")" && pwd)"
if [ "$1" = "stop" ]; then
    RUN="${2:-/tmp/017-device}"
    [ -f "$RUN/sshd.pid" ] && kill "$(cat "$RUN/sshd.pid")" 2>/dev/null || true
    for f in "$RUN"/root/run/*.pid; do [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null || true; done
    exit 0
fi
RUN="${1:-/tmp/017-device}"
HOST=127.0.17.1
SSH_PORT=${DEVICE_SSH_PORT:-2217}
SERVER_PORT=${DEVICE_SERVER_PORT:-5000}
dotnet build "$STUB/SensorReadoutDevice.csproj" -v q -nologo >/dev/null
mkdir -p "$RUN/root/sbin" "$RUN/root/etc/init.d" "$RUN/root/run" /run/sshd
[ -f "$RUN/host_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$RUN/host_key"
[ -f "$RUN/client_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$RUN/client_key"
cp "$RUN/client_key.pub" "$RUN/authorized_keys"
chmod 600 "$RUN/host_key" "$RUN/client_key" "$RUN/authorized_keys"
cp "$STUB/device/garralia270app" "$RUN/root/sbin/garralia270app"
cat > "$RUN/root/device.conf" <<CONF
export SENSOR_SERVER_EXE="$STUB/bin/Debug/SensorReadoutDevice.exe"
export SENSOR_SERVER_HOST=$HOST
export SENSOR_SERVER_PORT=$SERVER_PORT
CONF
cat > "$RUN/sshd_config" <<CONF
Port $SSH_PORT
ListenAddress $HOST
HostKey $RUN/host_key
PidFile $RUN/sshd.pid
AuthorizedKeysFile $RUN/authorized_keys
PermitRootLogin prohibit-password
AllowUsers root
PubkeyAuthentication yes
PasswordAuthentication no
KbdInteractiveAuthentication no
UsePAM no
StrictModes no
PrintMotd no
ForceCommand $STUB/device/devshell.sh $RUN/root
CONF
[ -f "$RUN/sshd.pid" ] && kill "$(cat "$RUN/sshd.pid")" 2>/dev/null && sleep 0.5 || true
# The unit's root logs in to a plain /bin/sh (which runs the forced command at once): sshd runs
# in its own mount namespace where /etc/passwd gives root that shell (this machine's files are
# not touched). Without namespaces, sshd runs as it is (root's own shell, slower to start).
sed 's#^\(root:[^:]*:[^:]*:[^:]*:[^:]*:[^:]*:\).*#\1/bin/sh#' /etc/passwd > "$RUN/passwd"
unshare -m sh -c "mount --bind '$RUN/passwd' /etc/passwd && exec /usr/sbin/sshd -f '$RUN/sshd_config' -E '$RUN/sshd.log'" \
    || /usr/sbin/sshd -f "$RUN/sshd_config" -E "$RUN/sshd.log"
# The unit boots with its measuring application running.
DEVROOT="$RUN/root" setsid sh "$RUN/root/sbin/garralia270app" >/dev/null 2>&1 &
sleep 0.5
echo "GARRALIA270 stand-in: ssh root@$HOST -p $SSH_PORT -i $RUN/client_key; sensorReadout on $HOST:$SERVER_PORT"
