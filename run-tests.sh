#!/usr/bin/env bash
# Builds the solution and runs every test under Mono, on an X display (Xvfb when none is set).
# Last line: "N passed, N failed". Extra arguments go to the xunit console runner (e.g. -class Tests.X).
# Optional: ARTIFACTS=/tmp/mine builds into that folder (so builds side by side don't meet).
set -uo pipefail
cd "$(dirname "$0")"
args=(-nologo -v q -clp:ErrorsOnly)
out=tests/bin/Debug/net48
if [ -n "${ARTIFACTS:-}" ]; then args+=(--artifacts-path "$ARTIFACTS"); out=$ARTIFACTS/bin/Tests/debug; fi
dotnet build Enterprise.sln "${args[@]}" || exit 1
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :87 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb 2>/dev/null' EXIT
  export DISPLAY=:87
  sleep 1
fi
# The runner is run from beside Tests.dll, so that Application.StartupPath is the test folder, as a
# program's is its own (the code loads Parts.dll and writes Hist\ there).
cp -u ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* $out/
log=$(mktemp)
# A run that hangs (seen now and then under Mono's WinForms, no test failing) is ended after
# TEST_TIMEOUT seconds, the tests it left unfinished are named, and the run is made once more.
run() {
  (cd $out && timeout "${TEST_TIMEOUT:-900}" mono xunit.console.exe Tests.dll -parallel none -verbose "$@") >"$log" 2>&1
  local rc=$?
  grep -vE "\[(STARTING|FINISHED)\]" "$log"
  if [ $rc = 124 ]; then
    echo "The test run did not end in time. Started and not finished:"
    sed -nE 's/^ +(.*) \[(STARTING|FINISHED)\].*/\1/p' "$log" | sort | uniq -u
  fi
  return $rc
}
run "$@"
if [ $? = 124 ]; then echo "Running the tests once more."; run "$@"; fi
line=$(grep -E "Tests +Total:" "$log" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
rm -f "$log"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$failed" = 0 ] && [ "$errors" = 0 ]
