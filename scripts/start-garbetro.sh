#!/usr/bin/env bash
# Builds GarbeTro, starts the stand-ins (scripts/services.sh) and runs the program; the stand-ins stop when it ends.
# Without a display it runs under xvfb-run.
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/003_GarbeTro/GarbeTro.csproj" -nologo -v q || exit 1
source "$top/scripts/services.sh" start || { services_stop; exit 1; }
cd "$top/003_GarbeTro/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then mono GarbeTro.exe; else xvfb-run -a mono GarbeTro.exe; fi
services_stop
