#!/usr/bin/env bash
# Builds the solution and runs the tests: installs what is missing, starts PostgreSQL and the
# SQL Server stand-in, loads the test database and runs the tests under Xvfb with Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash install.sh
dotnet build SqlSrvDoc.sln -nologo -v q
bash stubs/services.sh
su postgres -c "psql -q -v ON_ERROR_STOP=1" < tests/shop.sql
# The tests keep their settings, profiles and browser log away from the user's own.
export MONO_IOMAP=all PATH="$PWD/stubs/browser:$PATH" XDG_DATA_HOME="$(mktemp -d)" XDG_CONFIG_HOME="$(mktemp -d)"
xvfb-run -a dotnet test tests/SqlSrvDoc.Tests.csproj --no-build -nologo | tee /tmp/sqlsrvdoc-tests.log
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' /tmp/sqlsrvdoc-tests.log
