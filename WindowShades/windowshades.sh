#!/usr/bin/env bash
# Starts WindowShades under Mono (build first; see README.md). Windows always has the current
# user's Run key that "Start With Windows" opens; Mono's file registry starts without it.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
exec mono "$(dirname "$0")/bin/Debug/WindowShades.exe" "$@"
