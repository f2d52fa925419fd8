#!/bin/bash
# Builds the page, starts PostgreSQL with the OM schema, fastcgi-mono-server4 and nginx on 127.0.0.1:8080.
cd "$(dirname "$0")"
dotnet build -nologo -v q || exit 1
service postgresql start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'om'\" | grep -q 1 || psql -qc \"CREATE ROLE om LOGIN PASSWORD 'om'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'om'\" | grep -q 1 || createdb -O om om"
PGPASSWORD=om psql -h 127.0.0.1 -U om -d om -qf db/schema.sql || exit 1
fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
echo $! > fastcgi.pid
nginx -c "$PWD/nginx.conf" -p "$PWD" && echo "Serving on http://127.0.0.1:8080"
