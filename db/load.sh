#!/bin/bash
# Creates the databases CYBEREL_WMS (the WMS) and ERP (the ERP's, the connection's default) afresh
# and loads the WMS schema, the ERP's tables (stubs/), the procedures and, unless --no-samples is
# given, the sample rows (stubs/sample.sql).
set -e
cd "$(dirname "$0")/.."
M="mariadb -h127.0.0.1 -P${WMS_DB_PORT:-3306} -uwms -pwms --default-character-set=utf8mb4"
$M -e "DROP DATABASE IF EXISTS CYBEREL_WMS; DROP DATABASE IF EXISTS ERP; CREATE DATABASE CYBEREL_WMS; CREATE DATABASE ERP;"
cat db/CYBEREL_WMS.sql stubs/ERP.sql $(ls db/procedures/*.sql 2>/dev/null) | $M ERP
if [ "$1" != "--no-samples" ]; then
  $M ERP < stubs/sample.sql
fi
