#!/usr/bin/env bash
# Starts MariaDB, creates the database, its user and the schema where missing, builds the site,
# and serves src/ through fastcgi-mono-server4 with nginx in front on 127.0.0.1:8080.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .run

mysqladmin ping >/dev/null 2>&1 || service mariadb start
conn=$(grep -o 'connectionString="[^"]*"' src/Web.config)
setting() { echo "$conn" | grep -o "$1=[^;\"]*" | cut -d= -f2; }
database=$(setting Database) user=$(setting Uid) password=$(setting Pwd)
mysql -e "CREATE DATABASE IF NOT EXISTS \`$database\`;
  CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$password';
  GRANT ALL ON \`$database\`.* TO '$user'@'127.0.0.1';"
mysql "$database" < db/schema.sql

dotnet build src/EjournalReport.csproj -nologo -v quiet

[ -f .run/nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null || true
[ -f .run/fastcgi.pid ] && kill "$(cat .run/fastcgi.pid)" 2>/dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$PWD/" -c nginx.conf
url="http://127.0.0.1:8080/EjournalReport_ViewReceiptNumber.aspx?shopId=1&date=2026-12-01"
for i in $(seq 60); do curl -sf -o /dev/null "$url" && break; sleep 1; done
echo "$url"
