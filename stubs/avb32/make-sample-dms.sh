#!/bin/bash
# Part of the avb32.dll stand-in (see avb32.c): creates a small sample DMS (the dealer management
# system's fixed-length files) under ROOT, for use with AVB32_ROOT=ROOT.
#
#   make-sample-dms.sh ROOT
#
# ROOT/asip/ppip.fid + ppip.inf    DATPAT = C:\APG\DATA\  (the data folder)
# ROOT/APG/DATA/*.DAT              the data files (ppip.inf and DMS.DAT as well)
# ROOT/APG/AD/FF/*.FID, AD/S/*.FID their layouts
# Creation and open dates are relative to today. Running it again recreates the data files.
set -e
root=${1:?usage: $0 ROOT}
here=$(cd "$(dirname "$0")" && pwd)
make -s -C "$here" avbtool
tool=$here/avbtool

mkdir -p "$root/asip" "$root/APG/DATA" "$root/APG/AD/FF" "$root/APG/AD/S"
root=$(cd "$root" && pwd)
data=$root/APG/DATA
ff=$root/APG/AD/FF
s=$root/APG/AD/S
rm -f "$root/asip/ppip.inf" "$data"/*.DAT

fid() { "$tool" fid "$@"; }
add() { "$tool" add "$@"; }
# date parts N days ago: day N FORMAT
day() { date -d "$1 days ago" "+$2"; }

# ---- layouts
fid "$root/asip/ppip.fid" "DATPAT:60:Data folder"
fid "$ff/ADM.FID" "SER:10:Account (first 6) and store" "NM:30:Dealer name" "AD:30:Address" \
    "CS:30:City, ST zip" "PH:14:Phone"
fid "$ff/DMS.FID" "SER:10:Account (first 6) and store" "NM:30:Dealer name" "AD:30:Address" \
    "CS:30:City, ST zip" "PH:14:Phone"
fid "$ff/AMFCSPA.FID" "PAC:15:BAC" "PRDT:5:Paid date (packed)" "ESPREG:10:Claim total" key=PAC+PRDT
fid "$ff/AMFCSPAM.FID" "PAC:15:BAC" "PRDT:5:Paid date (packed)" "RO:10:RO number" "VIN:17:VIN" \
    "WDED:13:Deductible" key=PAC+PRDT+RO
fid "$ff/AMFCSPAD.FID" "PAC:15:BAC" "PRDT:5:Paid date (packed)" "RO:10:RO number" "REPNO:2:Job" \
    "TCLM:13:Total claim" "TLAB:13:Total labor" "TPAR:13:Total parts" "TMISC:13:Total misc" \
    "TTAX:13:Total tax" "PN:24x256:Part number" "PQTY:5x256:Part quantity" "PCOS:13x256:Part amount" \
    "LOP:13x172:Labor op" "AU:5x172:Labor hours" "LSAL:13x172:Labor amount" \
    "CTYP:6x64:Expense code" "CSAL:13x64:Expense amount" "REPNOC:2:Reconciliation id (DMS 7.4.4)" \
    key=PAC+PRDT+RO+REPNO
for f in ASROM ASROMH; do
    fid "$s/$f.FID" "RO:6:RO number" "CMO:2:Created month" "CDAY:2:Created day" "CYR:4:Created year" \
        "NAME:30:Customer name" "VIN:17:VIN" key=RO
done
fid "$s/ASADV.FID" "ADVC:2:Advisor code" "ADVN:25:Advisor name" key=ADVC
fid "$s/ASTEK.FID" "TECC:2:Tech code" "TECN:25:Tech name" key=TECC
fid "$s/ASEMPIDN.FID" "ETYP:1:A = advisor, T = tech" "CODE:2:Advisor/tech code" "MFR:2:Make" \
    "EMPID:12:Manufacturer employee id" "NAME:25:Name" key=ETYP+CODE+MFR
fid "$s/ASEMPID.FID" "EMPID:12:Manufacturer employee id" "MFR:2:Make" "TECC:2:Tech code" \
    "ADVC:2:Advisor code" "NAME:25:Name" key=EMPID key=MFR+TECC key=MFR+ADVC
fid "$s/ASROFWM.FID" "RO:6:RO number" "OMO:2:Open month" "ODAY:2:Open day" "OYR:4:Open year" \
    "DLST:1:Download status (D = do not load)" "SB:4:Service bay" "YR:4:Vehicle year" "MAKE:15:Make" \
    "MODEL:20:Model" "NAME:30:Customer name" "CUSNO:8:Customer number" "VIN:17:VIN" \
    "ADVC:2:Advisor code" "ODOM:7:Odometer" "LIC:10:License" "LICST:2:License state" key=RO
fid "$s/ASROFWD.FID" "RO:6:RO number" "JOB:2:Job number" "PAY:1:W = warranty, C = customer, I = internal" \
    "LOP:13:Labor op" "DESC:40:Complaint" "HRS:6:Labor hours" "LAMT:11:Labor amount" "TECC:2:Tech code" \
    "PN:24x8:Part number" "PQTY:5x8:Part quantity" "PCOS:11x8:Part amount" "PAMT:11:Parts amount" \
    key=RO+JOB
fid "$s/ASLABR.FID" "DESC:25:Labor level (first letter) and description" "WCSR:8:Warranty labor rate" key=DESC

# ---- data
add "$root/asip/ppip.inf" "$root/asip/ppip.fid" 'DATPAT=C:\APG\DATA\'
for f in ADM DMS; do
    [ $f = DMS ] && enc=(-e ASI) || enc=()
    add "$data/$f.DAT" "$ff/$f.FID" "${enc[@]}" SER=73541201 "NM=Riverside Motors" \
        "AD=1200 Commerce Dr" "CS=Springfield, IL 62701" "PH=(217) 555-0142"
done

add "$data/ASADV.DAT" "$s/ASADV.FID" ADVC=07 "ADVN=Dana Whitfield"
add "$data/ASADV.DAT" "$s/ASADV.FID" ADVC=12 "ADVN=Marcus Lee"
add "$data/ASTEK.DAT" "$s/ASTEK.FID" TECC=03 "TECN=Ray Ortiz"
add "$data/ASTEK.DAT" "$s/ASTEK.FID" TECC=15 "TECN=Kim Novak"
emp() { # type code empid name
    add "$data/ASEMPIDN.DAT" "$s/ASEMPIDN.FID" ETYP=$1 CODE=$2 MFR=FO EMPID=$3 "NAME=$4"
    [ $1 = A ] && col=ADVC || col=TECC
    add "$data/ASEMPID.DAT" "$s/ASEMPID.FID" EMPID=$3 MFR=FO $col=$2 "NAME=$4"
}
emp A 07 DWHITF1 "Dana Whitfield"
emp A 12 MLEE22 "Marcus Lee"
emp T 03 RORTIZ3 "Ray Ortiz"
emp T 15 KNOVAK5 "Kim Novak"

ro() { # file ro days-ago name vin
    add "$data/$1.DAT" "$s/$1.FID" RO=$2 CMO=$(day $3 %m) CDAY=$(day $3 %d) CYR=$(day $3 %Y) "NAME=$4" VIN=$5
}
ro ASROM 100101 10 "John Carter" 1FTFW1E50NFA12345
ro ASROM 100102 9 "Alice Moreno" 1FMCU9G67MUA23456
ro ASROM 100103 8 "Peter Quinn" 3FA6P0HD1KR34567
ro ASROMH 100050 200 "Linda Park" 1FTEW1EP5LKD45678
ro ASROMH 99850 700 "Tom Baker" 1FADP3F20JL56789

rohdr() { # ro days-ago dl sb year make model name cusno vin advc odom lic licst
    add "$data/ASROFWM.DAT" "$s/ASROFWM.FID" RO=$1 OMO=$(day $2 %m) ODAY=$(day $2 %d) OYR=$(day $2 %Y) \
        "DLST=$3" SB=$4 YR=$5 "MAKE=$6" "MODEL=$7" "NAME=$8" CUSNO=$9 VIN=${10} ADVC=${11} ODOM=${12} \
        LIC=${13} LICST=${14}
}
rohdr 100101 10 " " T12 2022 FORD "F-150 XLT" "John Carter" C0001001 1FTFW1E50NFA12345 07 42118 ABC1234 IL
rohdr 100102 9 D T13 2021 FORD "Escape SE" "Alice Moreno" C0001002 1FMCU9G67MUA23456 12 30560 XYZ9876 IL
rohdr 100103 8 " " T14 2019 FORD "Fusion SE" "Peter Quinn" C0001003 3FA6P0HD1KR34567 07 61877 "" ""

job() { # ro job pay lop desc hrs lamt tecc pamt [pn qty cost]...
    local args=(RO=$1 JOB=$2 PAY=$3 LOP=$4 "DESC=$5" HRS=$6 LAMT=$7 TECC=$8 PAMT=$9) n=0
    shift 9
    while [ $# -ge 3 ]; do args+=("PN[$n]=$1" "PQTY[$n]=$2" "PCOS[$n]=$3"); n=$((n + 1)); shift 3; done
    add "$data/ASROFWD.DAT" "$s/ASROFWD.FID" "${args[@]}"
}
job 100101 1 W 12A05A "Engine oil leak at rear main seal" 3.5 420.00 03 86.40 \
    ML3Z-6701-A 1 62.40 XO-5W30-QSP 4 24.00
job 100101 2 C 10B02A "Rotate tires" 0.5 60.00 15 0.00
job 100102 1 W 14401D "Liftgate does not open" 1.2 144.00 15 212.75 LJ6Z-78264A26-A 1 212.75
job 100103 1 W 13008C "Headlamp inoperative" 0.8 96.00 03 185.10 KS7Z-13008-B 1 185.10
job 100103 2 I 99PDI "Used vehicle inspection" 1.0 120.00 03 0.00
add "$data/ASLABR.DAT" "$s/ASLABR.FID" "DESC=A - Master technician" WCSR=135.00
add "$data/ASLABR.DAT" "$s/ASLABR.FID" "DESC=B - Senior technician" WCSR=120.00
add "$data/ASLABR.DAT" "$s/ASLABR.FID" "DESC=C - Technician" WCSR=98.50
echo "sample DMS created under $root (AVB32_ROOT=$root)"
