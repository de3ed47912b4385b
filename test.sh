#!/bin/sh
# Builds every part and runs the tests under Mono (with a virtual display for the windows).
set -e
cd "$(dirname "$0")"
dotnet build RalroNo.slnx -nologo -v q -clp:ErrorsOnly
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
LOG=$(mktemp)
set +e
MONO_IOMAP=all xvfb-run -a mono "$RUNNER" build/RalroNo.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$LOG"
RC=$?
set -e
TOTAL=$(grep -o 'Total: [0-9]*' "$LOG" | tail -1 | grep -o '[0-9]*')
FAILED=$(grep -o 'Failed: [0-9]*' "$LOG" | tail -1 | grep -o '[0-9]*')
ERRORS=$(grep -o 'Errors: [0-9]*' "$LOG" | tail -1 | grep -o '[0-9]*')
SKIPPED=$(grep -o 'Skipped: [0-9]*' "$LOG" | tail -1 | grep -o '[0-9]*')
rm -f "$LOG"
FAILED=$(( ${FAILED:-0} + ${ERRORS:-0} ))
echo "$(( ${TOTAL:-0} - FAILED - ${SKIPPED:-0} )) passed, $FAILED failed"
[ "$RC" -eq 0 ] && [ "$FAILED" -eq 0 ] && [ "${TOTAL:-0}" -gt 0 ]
