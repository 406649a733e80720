#!/bin/bash
# Starts MariaDB, builds the page and serves it with fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
pgrep -x mariadbd > /dev/null || { service mariadb start; cp /run/mysqld/mysqld.pid mariadb.pid; }
mysql -e "CREATE DATABASE IF NOT EXISTS posmysql;
CREATE USER IF NOT EXISTS 'posmysql'@'127.0.0.1' IDENTIFIED BY 'posmysql';
GRANT ALL ON posmysql.* TO 'posmysql'@'127.0.0.1';"
mysql posmysql < db/schema.sql
dotnet build src/POSMySQL.csproj
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
echo $! > fastcgi.pid
nginx -p "$PWD" -c nginx.conf
echo http://127.0.0.1:8080/system_setting.aspx
