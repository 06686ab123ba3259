#!/usr/bin/env bash
# Builds GarbeTro, starts the stand-ins (scripts/services.sh) and a local FTP server for the error logs (Debian's
# python3-pyftpdlib on 127.0.0.1:2121, uploads kept in .run/ftp), and runs the program; all stop when it ends.
# Without a display it runs under xvfb-run.
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/GarbeTro/GarbeTro.csproj" -nologo -v q || exit 1
source "$top/scripts/services.sh" start || { services_stop; exit 1; }
mkdir -p "$top/.run/ftp"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$top/.run/ftp" -u "<FTP_USERNAME>" -P "<FTP_PASSWORD>" 2>"$top/.run/ftp.log" &
ftp=$!
cd "$top/GarbeTro/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then mono GarbeTro.exe; else xvfb-run -a mono GarbeTro.exe; fi
kill $ftp
services_stop
