#!/usr/bin/env bash
# Builds everything in Debug (where DEBUG is defined) and runs the tests under Mono,
# with a fresh registry (HOME, MONO_REGISTRY_PATH) and no display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build example
dotnet build tests
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
registry=$(mktemp -d)
env -u DISPLAY HOME="$registry" MONO_REGISTRY_PATH="$registry/machine" \
  mono "$runner" tests/bin/Debug/net48/VallelixPlugin_PltPDF.Tests.dll -noshadow
