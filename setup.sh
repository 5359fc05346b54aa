#!/usr/bin/env bash
# Prepares a machine to build and run the program: Mono, Xvfb, PostgreSQL started with the role and
# database of Settings.csv, db/schema.sql and db/seed.sql loaded, the /FlashDisk link and the local DB.
set -euo pipefail
repo=$(cd "$(dirname "$0")" && pwd)
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null || ! command -v sqlite3 >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth sqlite3 postgresql >/dev/null
fi
if ! pg_lsclusters -h | grep -q online; then
    # A lock left by a postmaster that is gone (e.g. a copied machine) blocks the start; the cluster is down, so drop it.
    rm -f /var/run/postgresql/.s.PGSQL.5432.lock
    pg_ctlcluster 15 main start
fi
IFS=, read -r _ _ db user pass _ < "$repo/FlashDisk/BT_FILES/drv1/VELLAVAN_Stock/Settings.csv"
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = '$user'\"" | grep -q 1 \
    || su postgres -c "psql -qc \"CREATE ROLE $user LOGIN PASSWORD '$pass'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = '$db'\"" | grep -q 1 \
    || su postgres -c "psql -qc 'CREATE DATABASE $db OWNER $user'"
# With --keep (start.sh), a database that has its tables keeps its data; otherwise both files are loaded afresh.
if [ "${1:-}" != --keep ] || [ -z "$(PGPASSWORD=$pass psql -h 127.0.0.1 -U "$user" -d "$db" -tAc "SELECT to_regclass('m_user')")" ]; then
    PGPASSWORD=$pass psql -h 127.0.0.1 -U "$user" -d "$db" -q -v ON_ERROR_STOP=1 -c 'SET client_min_messages = warning' \
        -f "$repo/db/schema.sql" -f "$repo/db/seed.sql"
fi
ln -sfn "$repo/FlashDisk" /FlashDisk
local_db="$repo/FlashDisk/BT_FILES/drv1/VELLAVAN_Stock/HT_VELLAVAN.DB"
sqlite3 "$local_db" < "$repo/FlashDisk/BT_FILES/drv1/VELLAVAN_Stock/HT_VELLAVAN.sql"
