#!/usr/bin/env bash
# Starts the wizard with what it needs from stubs/: PostgreSQL and the SQL Server stand-in
# running, the browser stand-in on PATH, the exe run by Mono (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
bash install.sh
dotnet build 002_syraVo/src/syraVo/Windows/GUI/Wizard/SqlSrvDoc/SqlSrvDoc.csproj -nologo -v q
bash stubs/services.sh
export MONO_IOMAP=all PATH="$PWD/stubs/browser:$PATH"
cd 002_syraVo/src/syraVo/Windows/GUI/Wizard/SqlSrvDoc/bin/Debug/net48
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a mono wsSqlServerDoc.exe "$@"; fi
exec mono wsSqlServerDoc.exe "$@"
