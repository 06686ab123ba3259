#!/bin/bash
# Stands in for the manufacturer's warranty message service (STARMS): builds the stand-in if needed, starts it in
# the background on 127.0.0.1 and waits until it accepts connections.
#
# Usage: stubs/Starms/run.sh [port] [stateFolder]
#   port         default $STARMS_PORT, else 8470
#   stateFolder  default $STARMS_STATE; required (the kept claims, starms.log and starms.pid go there)
#   The code lists come from $STARMS_CODES, else stubs/Starms/codes.xml.
# Program setting: <add key="StarmsUrl" value="http://127.0.0.1:<port>/starms/default.aspx" />
# Stop: kill "$(cat <stateFolder>/starms.pid)"
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-${STARMS_PORT:-8470}}
state=${2:-$STARMS_STATE}
codes=${STARMS_CODES:-$here/codes.xml}
if [ -z "$state" ]; then
    echo "usage: $0 [port] stateFolder   (or STARMS_PORT / STARMS_STATE)" >&2
    exit 2
fi
mkdir -p "$state"
state=$(cd "$state" && pwd)

dll=$here/bin/Release/net10.0/Starms.dll
if [ ! -f "$dll" ] || [ -n "$(find "$here" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
    dotnet build "$here/Starms.csproj" -c Release -nologo -v quiet >"$state/build.log" 2>&1 || { cat "$state/build.log" >&2; exit 1; }
fi

nohup dotnet "$dll" "$port" "$state" "$codes" >"$state/starms.log" 2>&1 &
pid=$!
echo "$pid" >"$state/starms.pid"

tries=0
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do
    if ! kill -0 "$pid" 2>/dev/null; then
        cat "$state/starms.log" >&2
        exit 1
    fi
    tries=$((tries + 1))
    if [ "$tries" -ge 150 ]; then
        echo "STARMS stand-in did not open port $port" >&2
        exit 1
    fi
    sleep 0.2
done
echo "STARMS stand-in pid $pid on http://127.0.0.1:$port/starms/default.aspx (state $state)"
