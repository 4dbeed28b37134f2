#!/usr/bin/env bash
# Builds the program, creates its database and templates under ApplicationData if absent, starts it.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ZalreNix/ZalreNix.csproj -v q -nologo
bin=ZalreNix/bin/Debug/net48
data="${XDG_CONFIG_HOME:-$HOME/.config}/ZalreNix"
mkdir -p "$data/ReportForm"
cp -n "$bin"/ReportForm/*.xlt "$data/ReportForm/"
[ -f "$data/ZalreNix.mdb" ] || python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2], encoding="utf-8").read())' "$data/ZalreNix.mdb" "$bin/Data/ZalreNix.sql"
LANG=ru_RU.UTF-8 MONO_IOMAP=all exec mono "$bin/ZalreNix.exe"
