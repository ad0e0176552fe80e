#!/usr/bin/env bash
# Installs, as root with apt-get, what the build, the tests and the start need and a new machine lacks.
set -euo pipefail
need=""
for p in mono-complete xvfb xauth postgresql; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
