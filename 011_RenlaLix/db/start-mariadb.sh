#!/bin/sh
# Starts a private MariaDB server for 011_RenlaLix (stands in for the MySQL server of the
# calibration database): own data directory and socket under /tmp, TCP on 127.0.11.1:3306 (the
# connector's default port), database "renlalix" with user renlalix/renlalix and the schema of
# src/Persistency/DAL/MySQL/schema.sql. AppConfig.xml (beside this script) points the part at it.
# Usage: start-mariadb.sh [stop]. Idempotent: a running instance is left as it is.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
BASE=${RENLALIX_DB_DIR:-/tmp/renlalix-mariadb}
SOCK=$BASE/mysqld.sock
PIDFILE=$BASE/mysqld.pid
ADDR=127.0.11.1

if [ "$1" = "stop" ]; then
    [ -f "$PIDFILE" ] && kill "$(cat "$PIDFILE")" 2>/dev/null || true
    exit 0
fi

if [ -S "$SOCK" ] && mariadb --no-defaults --socket="$SOCK" -u root -e "SELECT 1" >/dev/null 2>&1; then
    exit 0
fi

mkdir -p "$BASE"
if [ ! -d "$BASE/data/mysql" ]; then
    mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$BASE/data" \
        --auth-root-authentication-method=socket --skip-test-db >"$BASE/install.log" 2>&1
fi

mariadbd --no-defaults --user="$(id -un)" --datadir="$BASE/data" --socket="$SOCK" \
    --pid-file="$PIDFILE" --bind-address=$ADDR --port=3306 --skip-name-resolve \
    --log-error="$BASE/error.log" >/dev/null 2>&1 &

i=0
until mariadb --no-defaults --socket="$SOCK" -u root -e "SELECT 1" >/dev/null 2>&1; do
    i=$((i + 1))
    if [ $i -gt 60 ]; then echo "mariadbd did not start, see $BASE/error.log" >&2; exit 1; fi
    sleep 0.5
done

mariadb --no-defaults --socket="$SOCK" -u root <<SQL
CREATE DATABASE IF NOT EXISTS renlalix;
CREATE USER IF NOT EXISTS 'renlalix'@'%' IDENTIFIED BY 'renlalix';
GRANT ALL PRIVILEGES ON renlalix.* TO 'renlalix'@'%';
FLUSH PRIVILEGES;
SQL
mariadb --no-defaults --socket="$SOCK" -u root renlalix < "$HERE/../src/Persistency/DAL/MySQL/schema.sql"
echo "MariaDB for 011_RenlaLix on $ADDR:3306 (socket $SOCK)"
