#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono (UI tests need an X display: Xvfb).
set -e
cd "$(dirname "$0")"
dotnet build Fence.sln -nologo -v q
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/xunit.console.exe bin/Tests.dll -parallel none -noshadow
