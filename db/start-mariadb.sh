#!/bin/bash
# Starts the MariaDB that stands in for SQL Server (lower_case_table_names=1, sql_mode=MSSQL) on
# 127.0.0.1:${WMS_DB_PORT:-3306}, with its data in ${WMS_DB_DIR}, and creates the user wms/wms.
set -e
PORT=${WMS_DB_PORT:-3306}
DIR=${WMS_DB_DIR:-/var/tmp/wms-mariadb-$PORT}
SOCK="$DIR/mysqld.sock"
if [ ! -d "$DIR/data" ]; then
  mkdir -p "$DIR"
  mariadb-install-db --user=root --datadir="$DIR/data" > "$DIR/install.log" 2>&1
fi
if ! mariadb-admin --socket="$SOCK" -uroot ping > /dev/null 2>&1; then
  mysqld --user=root --datadir="$DIR/data" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
    --lower-case-table-names=1 --sql-mode=MSSQL --character-set-server=utf8mb4 --skip-log-bin \
    --pid-file="$DIR/mysqld.pid" > "$DIR/mysqld.log" 2>&1 &
  for i in $(seq 60); do
    mariadb-admin --socket="$SOCK" -uroot ping > /dev/null 2>&1 && break
    sleep 1
  done
fi
mariadb --socket="$SOCK" -uroot -e "CREATE USER IF NOT EXISTS 'wms'@'localhost' IDENTIFIED BY 'wms';
  CREATE USER IF NOT EXISTS 'wms'@'127.0.0.1' IDENTIFIED BY 'wms';
  GRANT ALL ON *.* TO 'wms'@'localhost'; GRANT ALL ON *.* TO 'wms'@'127.0.0.1';"
