#!/usr/bin/env bash
# Builds the example and makes the sample report (DOCX and PDF) in example/out.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/LORLARIA.Example.csproj -c Release -nologo -v:q -clp:NoSummary
MONO_IOMAP=all mono example/bin/Release/net48/LORLARIA.Example.exe example/Sample.dotx example/out \
  Site="Main Street 12" Inspector="Ana Lima" Date=
