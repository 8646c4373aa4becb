#!/bin/bash
# Builds the tests and the window-function stand-in, then runs the tests with xunit's console
# runner under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
OUT=$PWD/.test
dotnet build tests/SoldeRo.Tests.csproj -nologo -v q -o "$OUT"
gcc -shared -fPIC -o "$OUT/libuser32.so" stubs/win32/win32.c
cp "$OUT/libuser32.so" "$OUT/libkernel32.so"
PACKAGES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
MONO_IOMAP=all xvfb-run -a mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$OUT/SoldeRo.Tests.dll" -noshadow -appdomains denied "$@"
