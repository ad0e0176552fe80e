#!/bin/bash
# Stands in for a running SQL Server: starts PostgreSQL (Debian's cluster) and the TDS front in
# stubs/SqlServer over it, unless something already listens on the front's port. Run as root.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${SQLSERVER_FRONT_PORT:-1433}
export PGHOST=${PGHOST:-127.0.0.1} PGPORT=${PGPORT:-5432}

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$version main " || pg_createcluster "$version" main >/dev/null
pg_ctlcluster "$version" main status >/dev/null 2>&1 || pg_ctlcluster "$version" main start
for i in $(seq 60); do pg_isready -q -h "$PGHOST" -p "$PGPORT" && break; sleep 0.5; done

if ! listening "$port"; then
  project="$here/SqlServer/SqlServerFront.csproj"
  if ! out=$(dotnet build "$project" -c Release -nologo -v q 2>&1); then echo "$out"; exit 1; fi
  nohup dotnet "$here/SqlServer/bin/Release/net10.0/SqlServerFront.dll" "$port" >/tmp/sqlserver-front.log 2>&1 &
  for i in $(seq 60); do listening "$port" && break; sleep 0.5; done
fi
listening "$port" || { echo "SQL Server front did not start; see /tmp/sqlserver-front.log"; exit 1; }
