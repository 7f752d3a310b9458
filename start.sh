#!/bin/bash
# Builds the tool and starts it under Mono, with the SQL Server stand-in.
set -e
cd "$(dirname "$0")"
source stubs/server.sh
dotnet build src -v q -nologo
mono src/bin/Debug/net48/ExportTool.exe
