#!/bin/sh
# Creates the GarbeTro database in PostgreSQL (database "garbetro") and loads the tables and
# procedures; with --sample it also loads the sample dealer (SampleData.sql).
# The server is the one the usual PG* environment variables (PGHOST, PGPORT, PGUSER, ...) name.
# An existing garbetro database is dropped first. Stops on the first SQL error.
# Usage: load.sh [--sample]
set -e
cd "$(dirname "$0")"

sample=0
case "$1" in
	"") ;;
	--sample) sample=1 ;;
	*) echo "usage: $0 [--sample]" >&2; exit 2 ;;
esac

psql -X -q -v ON_ERROR_STOP=1 -d postgres -c "SET client_min_messages = warning" \
	-c "DROP DATABASE IF EXISTS garbetro WITH (FORCE)" \
	-c "CREATE DATABASE garbetro" \
	-c "ALTER DATABASE garbetro SET search_path = dbo, public"

files="Tables.sql Procedures.Start.sql Procedures.RepairOrders.sql Procedures.Status.sql"
files="$files Procedures.Reconciliation.sql Procedures.StandardCodes.sql"
if [ "$sample" = 1 ]; then
	files="$files SampleData.sql"
fi
for f in $files; do
	echo "loading $f"
	psql -X -q -v ON_ERROR_STOP=1 -d garbetro -f "$f"
done
