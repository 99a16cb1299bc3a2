#!/usr/bin/env bash
# Sets up and builds the site, then starts it: fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on 127.0.0.1:8080.
# Running it again restarts both. Logs are in /tmp/busmap.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build BusMapProject.csproj
site=$PWD/src
mkdir -p /tmp/busmap
pkill -f fastcgi-mono-server4 || true
[ -f /tmp/busmap/nginx.pid ] && nginx -p "$PWD/" -c conf/nginx.conf -s stop 2>/dev/null || true
sleep 1
(cd /tmp/busmap && exec nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000) > /tmp/busmap/mono.log 2>&1 < /dev/null &
nginx -p "$PWD/" -c conf/nginx.conf -e /tmp/busmap/nginx-error.log
echo "The site: http://127.0.0.1:8080/DefaultA.aspx"
