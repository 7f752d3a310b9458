#!/bin/bash
# Builds the tool and runs every test, with the SQL Server stand-in and a virtual X display (xvfb-run).
set -e
cd "$(dirname "$0")"
source stubs/server.sh
xvfb-run -a dotnet test tests
