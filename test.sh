#!/bin/bash
# Builds the tool and runs every test on a virtual X display (Xvfb), which xvfb-run starts and stops.
set -e
cd "$(dirname "$0")"
MONO_IOMAP=all xvfb-run -a dotnet test tests
