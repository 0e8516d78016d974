#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, xdotool, PostgreSQL), starts PostgreSQL on 127.0.0.1 with the
# stand-in database of stubs/db, and builds the plug-in, the host stand-in and the tests.
# With "test" it then runs the tests under Xvfb, one at a time.
set -euo pipefail
cd "$(dirname "$0")"
as_root() { if [ "$(id -u)" = 0 ]; then "$@"; else sudo "$@"; fi; }
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi; }

if ! dpkg -s mono-complete xvfb xauth xdotool postgresql >/dev/null 2>&1; then
    as_root apt-get update -qq
    as_root env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth xdotool postgresql >/dev/null
fi

# The cluster's status is not trusted: a server killed with its machine leaves lock files whose pid a new process
# may hold. Wait while a server starts up; where none runs, clear its socket lock and start one.
read -r version cluster port _ < <(pg_lsclusters -h | head -n 1)
for _ in $(seq 30); do
    pg_isready -q -p "$port" && break
    pgrep -u postgres -x postgres >/dev/null || { as_root rm -f "/var/run/postgresql/.s.PGSQL.$port.lock"
        as_root pg_ctlcluster "$version" "$cluster" start; }
    sleep 1
done
as_postgres psql -qtAc "SELECT 1 FROM pg_roles WHERE rolname = 'expimp'" | grep -q 1 \
    || as_postgres psql -qc "CREATE ROLE expimp LOGIN PASSWORD 'expimp'"
as_postgres psql -qtAc "SELECT 1 FROM pg_database WHERE datname = 'expimp'" | grep -q 1 \
    || as_postgres createdb -O expimp expimp
PGPASSWORD=expimp psql -q -h 127.0.0.1 -U expimp -d expimp -v ON_ERROR_STOP=1 -f stubs/db/schema.sql -f stubs/db/seed.sql

dotnet build -nologo -v q tests/ExpImpCodeBars.Tests.csproj

if [ "${1:-}" = test ]; then
    packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
    xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/bin/Debug/net48/ExpImpCodeBars.Tests.dll -parallel none
fi
