#!/usr/bin/env bash
# Builds every project of the solution and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build LORLARIA.slnx -c Release -nologo -v:q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
out=$(mktemp)
status=0
MONO_IOMAP=all mono "$runner" tests/LORLARIA.Tests/bin/Release/net48/LORLARIA.Tests.dll -noshadow "$@" | tee "$out" || status=$?
# The closing line in the plain form: N passed, N failed, N skipped.
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$out" | tail -1 |
  awk -F'[:,] *' '{ printf "tests: %d passed, %d failed, %d skipped\n", $2-$4-$6-$8, $4+$6, $8 }'
rm -f "$out"
exit $status
