#!/usr/bin/env bash
# Builds the game with its stand-ins and runs the tests: the SharpUnit tests in the Test scene.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build player/Player.csproj -nologo -v q -clp:ErrorsOnly
out=$(mktemp)
dotnet run --no-build --project player -- Test < /dev/null | tee "$out" | grep -E "FAILED|passed, .* failed|^Error"
grep -q " passed, 0 failed" "$out"
