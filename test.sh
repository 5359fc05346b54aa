#!/usr/bin/env bash
# Builds the program and runs its tests under Xvfb against the PostgreSQL stand-in.
set -euo pipefail
repo=$(cd "$(dirname "$0")" && pwd)
"$repo/setup.sh"
dotnet build "$repo/src/LanveLin.csproj" -nologo -v q
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1024x768x24" dotnet test "$repo/tests/LanveLin.Tests.csproj" -nologo "$@"
