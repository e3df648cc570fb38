#!/bin/bash
# Starts what the tests need (the database stand-in) and runs the tests under a virtual display.
set -e
cd "$(dirname "$0")/.."
bash stubs/start.sh
export MONO_IOMAP=all
xvfb-run -a dotnet test tests/RenlaVel.Tests "$@"
