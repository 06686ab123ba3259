#!/usr/bin/env bash
# Stands in for MS SQL Server (TDS endpoint) forwarding every statement to PostgreSQL through Npgsql.
# Builds the stand-in, starts it in the background on 127.0.0.1 and waits until it accepts connections.
#
# Usage: stubs/SqlServer/run.sh [port]        port defaults to $SQLSERVER_PORT, else 1433
# PostgreSQL must already be running: PGHOST (127.0.0.1), PGPORT (5432), PGUSER (postgres), PGPASSWORD.
# Prints the PID; it is also kept in ${TMPDIR:-/tmp}/sqlserver-stand-in-<port>.pid, the log beside it (.log).
set -euo pipefail

dir="$(cd "$(dirname "$0")" && pwd)"
port="${1:-${SQLSERVER_PORT:-1433}}"
base="${TMPDIR:-/tmp}/sqlserver-stand-in-$port"

dotnet build "$dir/SqlServer.csproj" -c Release --nologo -v q >"$base.build.log" 2>&1 || { cat "$base.build.log" >&2; exit 1; }

nohup dotnet "$dir/bin/Release/net10.0/SqlServer.dll" --port "$port" >"$base.log" 2>&1 &
pid=$!
echo "$pid" >"$base.pid"

for _ in $(seq 1 120); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
        echo "$pid"
        exit 0
    fi
    if ! kill -0 "$pid" 2>/dev/null; then
        cat "$base.log" >&2
        exit 1
    fi
    sleep 0.5
done
echo "SQL Server stand-in did not start on 127.0.0.1:$port" >&2
cat "$base.log" >&2
exit 1
