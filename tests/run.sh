#!/bin/bash
# Builds QuickCRMMate and its tests, and runs the tests with xunit's console runner under Mono.
# Needs an X display (DISPLAY) for Windows Forms.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/QuickCRMMate.Tests -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/QuickCRMMate.Tests/bin/Debug/net48
LANG=C.UTF-8 MONO_IOMAP=all mono "$runner" QuickCRMMate.Tests.dll -noshadow -parallel none "$@"
