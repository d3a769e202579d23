#!/usr/bin/env bash
# Starts PostgreSQL and MariaDB and creates the test database "sdtest" (user sdtest, password
# sdtest) that tests/SDDbConnections.Tests uses. Safe to run again.
set -euo pipefail
service postgresql start
service mariadb start
for i in $(seq 30); do pg_isready -q && mysqladmin ping --silent && break; sleep 1; done
runuser -u postgres -- psql -q -c "DO \$\$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname='sdtest') THEN CREATE ROLE sdtest LOGIN PASSWORD 'sdtest'; END IF; END\$\$;"
runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname='sdtest'" | grep -q 1 \
  || runuser -u postgres -- createdb -O sdtest sdtest
mysql -e "CREATE DATABASE IF NOT EXISTS sdtest; CREATE USER IF NOT EXISTS 'sdtest'@'localhost' IDENTIFIED BY 'sdtest'; CREATE USER IF NOT EXISTS 'sdtest'@'127.0.0.1' IDENTIFIED BY 'sdtest'; GRANT ALL ON sdtest.* TO 'sdtest'@'localhost'; GRANT ALL ON sdtest.* TO 'sdtest'@'127.0.0.1';"
