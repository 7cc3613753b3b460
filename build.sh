#!/usr/bin/env bash
# Builds everything (the C# projects and the native kernel stand-in) and, with "test", runs the tests.
#   ./build.sh          build
#   ./build.sh test     build, then run the xunit tests under Xvfb and Mono
set -e
cd "$(dirname "$0")"
HOST_BIN=examples/RhinoHost/bin
mkdir -p "$HOST_BIN" tests/jaltaVel.Tests/bin tests/valvilin.Tests/bin
exec 9>/tmp/valvilin-build.lock
flock 9
# native CAM kernel stand-in (libbriroZo.so) and the small library behind SetDarkMode (libmadCAM9.so)
for out in "$HOST_BIN" tests/*/bin; do
  gcc -shared -fPIC -O1 -o "$out/libbriroZo.so" stubs/briroZo/*.c -lm
  gcc -shared -fPIC -O1 -o "$out/libmadCAM9.so" stubs/briroZo/darkmode/*.c
done
dotnet build valvilin.sln -nologo -v:q -clp:ErrorsOnly
flock -u 9
if [ "$1" = "test" ]; then
  RUNNER=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48
  export MONO_IOMAP=all
  # the tests' user settings apart from the host's (Mono keeps the user's registry under HOME)
  TESTHOME=$(mktemp -d)
  LOG=$(mktemp)
  set +e
  # no app domain of its own: unloading one with Windows Forms loaded can hang Mono at the end
  HOME=$TESTHOME timeout 1200 xvfb-run -a mono "$RUNNER/xunit.console.exe" $(ls tests/*/bin/*.Tests.dll) -parallel none -noshadow -noappdomain | tee "$LOG"
  rc=${PIPESTATUS[0]}
  # the runner's summary: "GRAND TOTAL: total errors failed skipped time"
  read -r total errors failed skipped <<< "$(grep -a "GRAND TOTAL:" "$LOG" | tail -1 | awk '{print $3, $4, $5, $6}')"
  echo "$(( ${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${errors:-0} + ${failed:-0} )) failed"
  # judged by the summary, also when Mono is slow to exit after printing it
  if [ -n "$total" ]; then rc=$(( ${errors:-0} + ${failed:-0} > 0 ? 1 : 0 )); else rc=1; fi
  exit $rc
fi
