#!/bin/bash
# Starts what the tests need (the database stand-in) and runs the tests under a virtual display with a window
# manager (the forms' SendKeys keys go to its active window), in the
# Indian locale the program expects (dates typed as dd/MM/yyyy). Each run gets a fresh test database.
# Settings: SQLSTANDIN_PORT (1433) and RENLAVEL_TEST_DB (renlavel_tests), for a second checkout beside this one.
set -e
cd "$(dirname "$0")/.."
export SQLSTANDIN_PORT="${SQLSTANDIN_PORT:-1433}" LANG=en_IN.UTF-8
DB="${RENLAVEL_TEST_DB:-renlavel_tests}"
bash stubs/start.sh
su postgres -c "dropdb --if-exists --force $DB"
dotnet build tests/RenlaVel.Tests -nologo -v q
sed -i "s/127.0.0.1,[0-9]*;Initial Catalog=[A-Za-z0-9_]*;/127.0.0.1,$SQLSTANDIN_PORT;Initial Catalog=$DB;/" tests/RenlaVel.Tests/bin/Debug/net48/RenlaVel.Tests.dll.config
xvfb-run -a bash -c 'openbox & dotnet test tests/RenlaVel.Tests --no-build "$@"' run "$@"
