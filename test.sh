#!/usr/bin/env bash
# Builds the site, the stand-ins and the tests, then runs the tests under Mono.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
cd "$ROOT"; mkdir -p .run
dotnet build tests/IXTEZO.Web.Tests/IXTEZO.Web.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')
export MONO_IOMAP=all
set +e
# No app domain: Mono may hang unloading one while a timer of the tests' HTTP clients is pending.
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/IXTEZO.Web.Tests/bin/IXTEZO.Web.Tests.dll -noshadow -noappdomain "$@" | tee "$ROOT/.run/tests.log"
code=${PIPESTATUS[0]}
set -e
# The plain closing line: N passed, N failed.
line=$(grep -E 'Total: [0-9]+' .run/tests.log | tail -1)
if [ -n "$line" ]; then
  total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
  skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line"); errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
  echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
exit "$code"
