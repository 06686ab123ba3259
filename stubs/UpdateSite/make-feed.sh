#!/usr/bin/env bash
# Builds a sample update feed for the updater (SelraVan): a stand-in for the vendor's update site.
#
#   make-feed.sh APP_VERSION DB_VERSION [DB_CURRENT] [FEED_DIR]
#
#   APP_VERSION  version of the program in the feed, e.g. 1.0.0.1 (digits and dots)
#   DB_VERSION   database version in the feed, yyyy-MM-dd
#   DB_CURRENT   database version the database has now, yyyy-MM-dd, at least 3 days before
#                DB_VERSION (default: DB_VERSION - 3 days)
#   FEED_DIR     folder to write (default /tmp/selravan-feed, the folder App.config's
#                AppVersionUrl points at)
#   WITH_FAILING_SCRIPT=1 (environment): add a failing script (the updater shows "Update Failed" for it)
#
# Writes into FEED_DIR:
#   OWSVersion.xml   the version document VersionInfo.GetVersionData reads: <Application> entries
#                    OWS (program) and OWS_DB (database) with VersionNum and URL (file:// URLs)
#   GarbeTro.zip     the program: a stand-in GarbeTro.exe whose file version is APP_VERSION
#   GarbeTroSQL.zip  the database scripts, unpacked into ...\GarbeTro\SQL\ and run after the one
#                    named DB_CURRENT:
#                      CreateOWSDB.txt           never run by the updater (would create UpdaterCreateDbRan)
#                      <DB_CURRENT>.txt          already applied, not run (would create UpdaterAlreadyApplied)
#                      <DB_CURRENT + 1 day>.txt  creates table UpdaterSample with one row
#                      <DB_CURRENT + 2 days>.txt fails (table UpdaterMissing does not exist): logged, and the
#                                                later scripts do not run
#                                                (only with WITH_FAILING_SCRIPT=1)
#                      <DB_VERSION>.txt          sets the database version to DB_VERSION (VERSION_SQL below)
set -euo pipefail

if [ $# -lt 2 ]; then
	sed -n '4,12p' "$0" | sed 's/^# \{0,1\}//'
	exit 2
fi

APP_VERSION="$1"
DB_VERSION="$2"
DB_CURRENT="${3:-$(date -d "$DB_VERSION - 3 days" +%F)}"
FEED_DIR="${4:-/tmp/selravan-feed}"

# statement of the last script: how the database records its version (Select_VersionData reads it)
VERSION_SQL="UPDATE VersionData SET VersionDate = '$DB_VERSION' WHERE AppName = 'GarbeTro';"

if ! [[ "$APP_VERSION" =~ ^[0-9]+(\.[0-9]+){1,3}$ ]]; then
	echo "APP_VERSION must be digits and dots, e.g. 1.0.0.1" >&2
	exit 2
fi
STEP1="$(date -d "$DB_CURRENT + 1 day" +%F)"
STEP2="$(date -d "$DB_CURRENT + 2 days" +%F)"
if ! [[ "$STEP2" < "$DB_VERSION" ]]; then
	echo "DB_CURRENT ($DB_CURRENT) must be at least 3 days before DB_VERSION ($DB_VERSION)" >&2
	exit 2
fi

mkdir -p "$FEED_DIR"
FEED_DIR="$(cd "$FEED_DIR" && pwd)"
WORK="$(mktemp -d)"
trap 'rm -rf "$WORK"' EXIT

# zip FILE.zip from the files of folder DIR, stored flat
make_zip() {
	local zipfile="$1" dir="$2"
	rm -f "$zipfile"
	if command -v zip >/dev/null 2>&1; then
		(cd "$dir" && zip -q -X "$zipfile" *)
	else
		(cd "$dir" && python3 -m zipfile -c "$zipfile" *)
	fi
}

# program zip: a stand-in GarbeTro.exe carrying the feed's version
mkdir -p "$WORK/app"
cat > "$WORK/GarbeTroStandIn.cs" <<EOF
// Stand-in for the GarbeTro program shipped by the update feed: the updater only reads its file version.
[assembly: System.Reflection.AssemblyFileVersion("$APP_VERSION")]

internal static class GarbeTroStandIn
{
    private static void Main()
    {
    }
}
EOF
mcs -nologo -target:exe -out:"$WORK/app/GarbeTro.exe" "$WORK/GarbeTroStandIn.cs"
make_zip "$FEED_DIR/GarbeTro.zip" "$WORK/app"

# database script zip
mkdir -p "$WORK/sql"
printf '%s\r\n' "-- Full database creation script: the updater never runs this file" \
	"CREATE TABLE UpdaterCreateDbRan (Id int NOT NULL);" > "$WORK/sql/CreateOWSDB.txt"
printf '%s\r\n' "-- $DB_CURRENT: already applied to a database at version $DB_CURRENT" \
	"CREATE TABLE UpdaterAlreadyApplied (Id int NOT NULL);" > "$WORK/sql/$DB_CURRENT.txt"
printf '%s\r\n' "-- $STEP1: creates a table" \
	"CREATE TABLE UpdaterSample (Id int NOT NULL, Note varchar(50) NULL);" \
	"INSERT INTO UpdaterSample (Id, Note) VALUES (1, 'from $STEP1.txt');" > "$WORK/sql/$STEP1.txt"
if [ "${WITH_FAILING_SCRIPT:-}" = 1 ]; then
	printf '%s\r\n' "-- $STEP2: fails (no such table); the updater logs it and runs no later script" \
		"INSERT INTO UpdaterMissing (Id) VALUES (1);" > "$WORK/sql/$STEP2.txt"
fi
printf '%s\r\n' "-- $DB_VERSION: records the new database version" \
	"$VERSION_SQL" > "$WORK/sql/$DB_VERSION.txt"
make_zip "$FEED_DIR/GarbeTroSQL.zip" "$WORK/sql"

# version document
cat > "$FEED_DIR/OWSVersion.xml" <<EOF
<?xml version="1.0" encoding="utf-8"?>
<Applications>
  <Application>
    <AppName>OWS</AppName>
    <VersionNum>$APP_VERSION</VersionNum>
    <URL>file://$FEED_DIR/GarbeTro.zip</URL>
  </Application>
  <Application>
    <AppName>OWS_DB</AppName>
    <VersionNum>$DB_VERSION</VersionNum>
    <URL>file://$FEED_DIR/GarbeTroSQL.zip</URL>
  </Application>
</Applications>
EOF

echo "feed written to $FEED_DIR: OWSVersion.xml (OWS $APP_VERSION, OWS_DB $DB_VERSION), GarbeTro.zip, GarbeTroSQL.zip"
