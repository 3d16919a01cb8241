#!/usr/bin/env bash
# Builds the stand-ins and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/UnityEngine/UnityEngine.csproj -nologo -v q
dotnet build stubs/SharpUnit/SharpUnit.csproj -nologo -v q
