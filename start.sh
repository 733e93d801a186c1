#!/usr/bin/env bash
# Builds the site, makes src/App_Data/test.db from the schema when it is missing, and serves the
# site on http://127.0.0.1:8080/ until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
[ -f src/App_Data/test.db ] || sqlite3 src/App_Data/test.db < src/App_Data/schema.sql
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait
