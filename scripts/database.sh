#!/usr/bin/env bash
# Installs PostgreSQL when missing, starts it on 127.0.0.1 and makes a fresh database with the host's ax tables
# (stubs/ChannelDatabase) and the project's ext schema (src/ChannelDatabase) loaded.
# Usage: scripts/database.sh DBNAME [FILE.sql ...]: the files are loaded after the schema; prints the connection string.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
db=${1:?database name}
shift
port=${BACKEND_PGPORT:-55432}
data=${BACKEND_PGDATA:-/tmp/backend-pgdata}
if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
    apt-get update -q >&2 && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql >&2
fi
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if ! "$bin/pg_isready" -q -h 127.0.0.1 -p "$port"; then
    if [ ! -f "$data/PG_VERSION" ]; then
        mkdir -p "$data" && { [ "$(id -u)" != 0 ] || chown postgres "$data"; }
        as_postgres "$bin/initdb" -D "$data" -A trust -U postgres >/dev/null
    fi
    as_postgres "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -o "-h 127.0.0.1 -p $port -k /tmp" start >&2
fi
psql() { "$bin/psql" -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres "$@"; }
psql -d postgres -c "DROP DATABASE IF EXISTS $db WITH (FORCE)" -c "CREATE DATABASE $db" >&2
for file in "$root"/stubs/ChannelDatabase/*.sql "$root"/src/ChannelDatabase/*.sql "$@"; do
    [ -f "$file" ] && psql -d "$db" -f "$file" >&2
done
echo "Host=127.0.0.1;Port=$port;Username=postgres;Database=$db"
