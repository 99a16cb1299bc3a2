#!/usr/bin/env bash
# Installs what the site needs (Mono's ASP.NET, nginx, PostgreSQL), starts PostgreSQL, creates the database and its
# login from the connection string in src/Web.config and loads the schema. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete mono-fastcgi-server4 nginx-light postgresql"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
# A server that was killed, not stopped, leaves its socket's lock file behind, and a new one won't start beside it.
pg_isready -q || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
setting() { grep -o 'connectionString="[^"]*"' src/Web.config | sed -n "s/.*$1=\([^;\"]*\).*/\1/p"; }
db=$(setting Database) user=$(setting Username) password=$(setting Password)
sql() { runuser -u postgres -- psql -tAc "$1"; }
[ -n "$(sql "select 1 from pg_roles where rolname = '$user'")" ] || sql "create role $user login password '$password'"
[ -n "$(sql "select 1 from pg_database where datname = '$db'")" ] || runuser -u postgres -- createdb -E UTF8 -T template0 -O "$user" "$db"
PGPASSWORD=$password PGOPTIONS=--client-min-messages=warning psql -v ON_ERROR_STOP=1 -h 127.0.0.1 -U "$user" -d "$db" -q -f src/App_Data/schema.sql
