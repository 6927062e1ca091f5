#!/usr/bin/env bash
# Builds and runs every test on a fresh channel database.
set -euo pipefail
cd "$(dirname "$0")"
BACKEND_TEST_DATABASE=$(scripts/database.sh backend_test)
export BACKEND_TEST_DATABASE
log=$(mktemp)
status=0
dotnet test BackEnd.slnx "$@" 2>&1 | tee "$log" || status=$?
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' "$log"
rm -f "$log"
exit $status
