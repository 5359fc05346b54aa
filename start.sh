#!/usr/bin/env bash
# Builds and starts the program; the database keeps the data of earlier starts.
# Scans are read as lines of standard input (one line = one read).
# Without a screen: xvfb-run -a -s "-screen 0 1024x768x24" ./start.sh
set -euo pipefail
repo=$(cd "$(dirname "$0")" && pwd)
# Standard input is left for the scans.
"$repo/setup.sh" --keep < /dev/null
dotnet build "$repo/src/LanveLin.csproj" -nologo -v q < /dev/null
cd "$repo/src/bin/Debug"
# Run by a backslash path, as the screens take their folder from the module name up to the last backslash;
# MONO_PATH finds the libraries beside it.
MONO_IOMAP=all MONO_PATH="$PWD/net48" exec mono 'net48\LanveLin.exe'
