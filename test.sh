#!/usr/bin/env bash
# Builds every part and runs all the tests under Mono, on an Xvfb of its own with a system tray
# (trayer) when no DISPLAY is set. The tests keep their settings and registry in a home folder of
# their own.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Projects.sln -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
if [ -z "${DISPLAY:-}" ]; then
  number=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1024x768x24 -nolisten tcp 3>"$number" 2>/dev/null &
  xvfb=$!
  trap 'kill $xvfb; rm -f "$number"' EXIT
  while [ ! -s "$number" ]; do sleep 0.1; done
  export DISPLAY=":$(cat "$number")"
  trayer --edge top --align right >/dev/null 2>&1 &
fi
export HOME="$(mktemp -d)"
mono "$runner" tests/bin/Debug/Tests.dll -parallel none -noshadow -noappdomain
