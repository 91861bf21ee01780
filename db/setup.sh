#!/bin/bash
# Creates the role "tc" and a database (dropped first if it exists), then loads schema.sql and seed.sql.
# Usage: db/setup.sh [database] [login]   (defaults: techconn, the current account; the login is the
# program user's AppUser.Login, which the program matches against Environment.UserName)
set -e
DB=${1:-techconn}
LOGIN=${2:-$(id -un)}
DIR=$(cd "$(dirname "$0")" && pwd)
PGOPTIONS="-c client_min_messages=warning" runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<SQL
DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'tc') THEN CREATE ROLE tc LOGIN PASSWORD 'tc'; END IF; END\$\$;
DROP DATABASE IF EXISTS "$DB";
CREATE DATABASE "$DB" OWNER tc;
SQL
PGPASSWORD=tc psql -h localhost -U tc -d "$DB" -q -v ON_ERROR_STOP=1 -v login="$LOGIN" \
  -f "$DIR/schema.sql" -f "$DIR/seed.sql"
