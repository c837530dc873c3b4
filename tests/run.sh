#!/usr/bin/env bash
# Builds the program, its native stand-ins (stubs/) and the tests, then runs the tests under Mono,
# one at a time (WinForms wants one thread). Needs a display: run it under xvfb-run.
# A run that hangs (a dialog left open) is stopped after 20 minutes, first with SIGQUIT, which
# makes Mono print every thread's stack.
# Arguments go to xunit.console (e.g. -class Demo.Tests.CanvasTests).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Demo.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner=$(ls "$packages"/xunit.runner.console/2.9.3/tools/net48*/xunit.console.exe | tail -1)
cd tests/bin/Debug/net48
set +e
log=$(mktemp)
timeout -s QUIT -k 30 1200 mono "$runner" Demo.Tests.dll -parallel none -noshadow "$@" 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
if [ -n "$summary" ]; then
  echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
exit $status
