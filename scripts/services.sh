#!/usr/bin/env bash
# Starts or stops, on this machine, the stand-ins that GarbeTro needs (all state under .run/ of the checkout):
#   PostgreSQL (Debian's package)  private cluster in .run/pg on 127.0.0.1:$PGPORT (55432), database garbetro
#                                  loaded from GarbeTro/Database (load.sh --sample)
#   stubs/SqlServer                the SQL Server stand-in on 127.0.0.1:1433 (OWS.xml's ServerName)
#   stubs/Starms                   the warranty message service stand-in on 127.0.0.1:8470 (App.config's StarmsUrl)
#   stubs/avb32                    the sample DMS in .run/dms (AVB32_ROOT)
#   stubs/Printer                  the report printer: a private CUPS scheduler on 127.0.0.1:6310 (CUPS_SERVER)
# Usage: source scripts/services.sh start | stop
#        (start exports PGHOST, PGPORT, PGUSER, AVB32_ROOT, MONO_IOMAP, CUPS_SERVER)
top=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
run=$top/.run
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
export PGHOST=127.0.0.1 PGPORT=${PGPORT:-55432} PGUSER=postgres AVB32_ROOT=$run/dms MONO_IOMAP=all CUPS_SERVER=127.0.0.1:6310

services_stop() {
    [ -f "$run/starms/starms.pid" ] && kill "$(cat "$run/starms/starms.pid")" 2>/dev/null
    [ -f "$run/printer/cupsd.pid" ] && kill "$(cat "$run/printer/cupsd.pid")" 2>/dev/null
    [ -f "${TMPDIR:-/tmp}/sqlserver-stand-in-1433.pid" ] && kill "$(cat "${TMPDIR:-/tmp}/sqlserver-stand-in-1433.pid")" 2>/dev/null
    [ -d "$run/pg" ] && runuser -u postgres -- "$pgbin/pg_ctl" -D "$run/pg" -m fast stop >/dev/null 2>&1
    return 0
}

services_start() {
    services_stop
    mkdir -p "$run"
    rm -rf "$run/pg" "$run/dms" "$run/starms" "$run/printer"
    install -d -o postgres "$run/pg"
    runuser -u postgres -- "$pgbin/initdb" -D "$run/pg" -A trust -U postgres >/dev/null || return 1
    runuser -u postgres -- "$pgbin/pg_ctl" -D "$run/pg" -l "$run/pg/log" -w \
        -o "-p $PGPORT -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null || return 1
    bash "$top/GarbeTro/Database/load.sh" --sample >/dev/null || return 1
    bash "$top/stubs/SqlServer/run.sh" 1433 >/dev/null || return 1
    bash "$top/stubs/Starms/run.sh" 8470 "$run/starms" >/dev/null || return 1
    bash "$top/stubs/avb32/make-sample-dms.sh" "$run/dms" >/dev/null || return 1
    bash "$top/stubs/Printer/run.sh" "$run/printer" >/dev/null || return 1
}

case "$1" in
    start) services_start ;;
    stop) services_stop ;;
    *) echo "usage: source scripts/services.sh start|stop" >&2 ;;
esac
