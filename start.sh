#!/bin/bash
# Builds the tool and starts it under Mono.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
MONO_IOMAP=all mono src/bin/Debug/net48/ExportTool.exe
