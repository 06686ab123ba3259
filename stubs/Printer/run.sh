#!/usr/bin/env bash
# Stands in for the dealer's printer: starts a private CUPS scheduler (Debian's cups-daemon) on 127.0.0.1:6310 with
# one default queue, ReportPrinter, whose output is discarded, so the program's reports preview and print.
# Usage: stubs/Printer/run.sh STATEFOLDER      then CUPS_SERVER=127.0.0.1:6310 for the program; the pid is in
# STATEFOLDER/cupsd.pid.
set -e
here=$(cd "$(dirname "$0")" && pwd)
state=${1:?usage: $0 STATEFOLDER}
mkdir -p "$state/spool" "$state/cache" "$state/log"
state=$(cd "$state" && pwd)
cat > "$state/cups-files.conf" <<CONF
ServerRoot $state
RequestRoot $state/spool
CacheDir $state/cache
StateDir $state
ErrorLog $state/log/error_log
AccessLog $state/log/access_log
PageLog $state/log/page_log
FileDevice Yes
CONF
cp "$here/cupsd.conf" "$state/cupsd.conf"
/usr/sbin/cupsd -f -c "$state/cupsd.conf" -s "$state/cups-files.conf" >"$state/log/cupsd.out" 2>&1 &
echo $! >"$state/cupsd.pid"
for _ in $(seq 1 50); do
    lpstat -h 127.0.0.1:6310 -r >/dev/null 2>&1 && break
    sleep 0.2
done
lpadmin -h 127.0.0.1:6310 -p ReportPrinter -E -v file:///dev/null -P "$here/ReportPrinter.ppd" 2>/dev/null
lpadmin -h 127.0.0.1:6310 -d ReportPrinter
