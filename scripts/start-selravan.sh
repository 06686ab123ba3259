#!/usr/bin/env bash
# Builds the updater SelraVan, installs it beside a GarbeTro.exe of version 1.0.0.0 and runs it against the
# stand-ins (scripts/services.sh) with a sample feed (stubs/UpdateSite/make-feed.sh) that offers program
# 1.0.0.1 and a database version 3 days newer; the stand-ins stop and the link /c goes when it ends.
# The updater finds its folders under the first two characters of its own path (<drive>\ASIP\Lanromex\GarbeTro):
# the install is .run/c of the checkout, reached as drive /c (a symlink; MONO_IOMAP=all maps the '\' paths).
# Without a display it runs under xvfb-run. With SQLSERVER_PORT set it uses the SQL Server stand-in already running on that port and the
# PostgreSQL of PGHOST/PGPORT/PGUSER instead of starting the stand-ins.
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
drive=$top/.run/c
install=$drive/ASIP/Lanromex/GarbeTro
feed=$top/.run/feed
dotnet build "$top/SelraVan/SelraVan.csproj" -nologo -v q || exit 1
if [ -e /c ] && [ "$(readlink /c)" != "$drive" ]; then echo "/c exists and is not a link to $drive" >&2; exit 1; fi
if [ -n "${SQLSERVER_PORT:-}" ]; then
    services_stop() { :; }
else
    source "$top/scripts/services.sh" start || { services_stop; exit 1; }
    SQLSERVER_PORT=1433
fi

# the install: program, updater, OWS.xml on the stand-in, and the folder the database scripts download to
rm -rf "$drive" "$feed"
mkdir -p "$install" "$drive/ASIP/VALRABEX/GWM"
ln -sfn "$drive" /c
cp "$top"/SelraVan/bin/Debug/net48/* "$install/"
sed "s/<ServerName>.*</<ServerName>127.0.0.1,$SQLSERVER_PORT</" "$top/GarbeTro/OWS.xml" > "$install/OWS.xml"
sed -i "s|file:///tmp/selravan-feed/|file://$feed/|" "$install/SelraVan.exe.config"
bash "$top/stubs/UpdateSite/make-feed.sh" 1.0.0.0 2000-01-04 2000-01-01 "$feed" >/dev/null || { services_stop; exit 1; }
if command -v unzip >/dev/null; then unzip -q -o "$feed/GarbeTro.zip" -d "$install"; else python3 -m zipfile -e "$feed/GarbeTro.zip" "$install"; fi

# the feed: the database's version + 3 days
dbver=$(psql -d garbetro -Atc "SELECT to_char(VersionDate, 'YYYY-MM-DD') FROM VersionData WHERE AppName = 'GarbeTro'")
bash "$top/stubs/UpdateSite/make-feed.sh" 1.0.0.1 "$(date -d "$dbver + 3 days" +%F)" "$dbver" "$feed" || { services_stop; exit 1; }

# started by its path on drive /c (the updater's drive); its log OWSUpdateLog.txt goes to the install
cd "$install"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono /c/ASIP/Lanromex/GarbeTro/SelraVan.exe; else xvfb-run -a mono /c/ASIP/Lanromex/GarbeTro/SelraVan.exe; fi
psql -d garbetro -c "SELECT * FROM VersionData" -c "SELECT * FROM UpdaterSample"
echo "GarbeTro.exe file version: $(strings -el GarbeTro.exe | sed -n '/^FileVersion$/{n;p}')"
[ -f OWSUpdateLog.txt ] && cat OWSUpdateLog.txt
rm -f /c
services_stop
