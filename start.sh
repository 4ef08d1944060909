#!/usr/bin/env bash
# Builds the program and starts it. Without a display it runs under Xvfb on display :99.
set -e
cd "$(dirname "$0")"
dotnet build src/TelnoVel -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 & sleep 1; }
fi
exec mono src/TelnoVel/bin/Debug/net48/TelnoVel.exe
