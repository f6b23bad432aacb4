#!/usr/bin/env bash
# Builds the launcher, its stand-ins and the tests, then runs the tests under Xvfb at 480x640
# (the phone's VGA screen) with the phone's backslash paths mapped by MONO_IOMAP.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/FlipSlide.Tests.csproj -nologo -v q
out=tests/bin/Debug/net48
status=0
MONO_IOMAP=all xvfb-run -a -s "-screen 0 480x640x24" \
  mono "$out/xunit.console.exe" "$out/FlipSlide.Tests.dll" -noshadow -noappdomain -parallel none -xml "$out/results.xml" "$@" || status=$?
if [ -f "$out/results.xml" ]; then
  passed=$(grep -o 'passed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
  failed=$(grep -o 'failed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
  echo "tests: $passed passed, $failed failed"
fi
exit $status
