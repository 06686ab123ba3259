#!/bin/bash
# Stands in for the vendor's error and event-log receivers (see Program.cs): builds the stand-in if
# needed, starts it in the background on 127.0.0.1 and waits until it accepts connections.
#
# Usage: stubs/ErrorReceiver/run.sh [port] [folder]
#   port    default $ERRORRECEIVER_PORT, else 8475
#   folder  default $ERRORRECEIVER_FOLDER; required (the posts NNNNNN.post, errorreceiver.log and
#           errorreceiver.pid go there)
# Library settings: <add key="ASIErrorSubmitUrl" value="http://127.0.0.1:<port>/webrequests/default.aspx" />
#                   LogCommon.POSTEVENTLOGURL = "http://127.0.0.1:<port>/services/postel.php"
# Stop: kill "$(cat <folder>/errorreceiver.pid)"
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-${ERRORRECEIVER_PORT:-8475}}
folder=${2:-$ERRORRECEIVER_FOLDER}
if [ -z "$folder" ]; then
    echo "usage: $0 [port] folder   (or ERRORRECEIVER_PORT / ERRORRECEIVER_FOLDER)" >&2
    exit 2
fi
mkdir -p "$folder"
folder=$(cd "$folder" && pwd)

dll=$here/bin/Release/net10.0/ErrorReceiver.dll
if [ ! -f "$dll" ] || [ -n "$(find "$here" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
    dotnet build "$here/ErrorReceiver.csproj" -c Release -nologo -v quiet >"$folder/build.log" 2>&1 || { cat "$folder/build.log" >&2; exit 1; }
fi

nohup dotnet "$dll" "$port" "$folder" >"$folder/errorreceiver.log" 2>&1 &
pid=$!
echo "$pid" >"$folder/errorreceiver.pid"

tries=0
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do
    if ! kill -0 "$pid" 2>/dev/null; then
        cat "$folder/errorreceiver.log" >&2
        exit 1
    fi
    tries=$((tries + 1))
    if [ "$tries" -ge 150 ]; then
        echo "error receiver stand-in did not open port $port" >&2
        exit 1
    fi
    sleep 0.2
done
echo "error receiver stand-in pid $pid on http://127.0.0.1:$port/ (posts in $folder)"
