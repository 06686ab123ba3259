#!/usr/bin/env bash
# Builds and runs the tests: starts the stand-ins (scripts/services.sh), runs xunit under Mono in Xvfb, stops them.
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
source "$top/scripts/services.sh" start || { services_stop; exit 1; }
timeout 1800 xvfb-run -a dotnet test "$top/tests/GarbeTro.Tests.csproj" --logger "console;verbosity=normal"
status=$?
services_stop
exit $status
