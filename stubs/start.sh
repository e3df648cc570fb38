#!/bin/bash
# Starts what the program and its tests need on this machine, as root; safe to run again:
#  - PostgreSQL 15 (Debian's cluster "15 main"), the postgres role's password set;
#  - hosts entries pointing the program's mail and licensing hosts at this machine;
#  - the SQL Server stand-in (stubs/SqlServer, a TDS listener on 127.0.0.1:1433 over PostgreSQL),
#    built and started in the background unless port 1433 already answers;
#  - the SMTP stand-in (stubs/Smtp, 127.0.0.1:25), likewise; it writes each message to ${TMPDIR:-/tmp}/mail/.
# Settings: SQLSTANDIN_PG_PASSWORD (postgres), SQLSTANDIN_PORT (1433: another port gives a second stand-in,
# e.g. for a second checkout, serving that checkout's procedures), SMTPSTANDIN_PORT (25); the stand-ins' logs go to
# ${TMPDIR:-/tmp}/sqlserver-standin-<port>.log and ${TMPDIR:-/tmp}/smtp-standin.log.
set -e
cd "$(dirname "$0")"
export SQLSTANDIN_PG_PASSWORD="${SQLSTANDIN_PG_PASSWORD:-postgres}"
export SQLSTANDIN_PORT="${SQLSTANDIN_PORT:-1433}"
LOG="${TMPDIR:-/tmp}/sqlserver-standin-$SQLSTANDIN_PORT.log"

answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

# PostgreSQL
if ! pg_ctlcluster 15 main status >/dev/null 2>&1; then
    pg_ctlcluster 15 main start
fi
for _ in $(seq 1 60); do pg_isready -q -h 127.0.0.1 -p 5432 && break; sleep 1; done
su postgres -c "psql -q -c \"ALTER ROLE postgres PASSWORD '${SQLSTANDIN_PG_PASSWORD//\'/\'\'}'\"" >/dev/null

# the program's mail and licensing hosts are this machine
if ! grep -q 'mail\.vendor\.example' /etc/hosts; then
    echo '127.0.0.1 mail.vendor.example mail.sender.example licensing.example' >> /etc/hosts \
        || echo "start.sh: could not add the hosts entries to /etc/hosts" >&2
fi

# the SQL Server stand-in
if answers "$SQLSTANDIN_PORT"; then
    echo "start.sh: port $SQLSTANDIN_PORT answers already; the SQL Server stand-in is not started again"
else
    dotnet build SqlServer/SqlServer.csproj -c Release -nologo -v q
    nohup dotnet SqlServer/bin/Release/net10.0/SqlServerStandIn.dll >>"$LOG" 2>&1 &
    echo "start.sh: SQL Server stand-in started (pid $!, log $LOG)"
fi

# the SMTP stand-in (stubs/Smtp, 127.0.0.1:25): messages go to ${TMPDIR:-/tmp}/mail/ of the run that started it
export SMTPSTANDIN_PORT="${SMTPSTANDIN_PORT:-25}"
if ! answers "$SMTPSTANDIN_PORT"; then
    dotnet build Smtp/Smtp.csproj -c Release -nologo -v q
    nohup dotnet Smtp/bin/Release/net10.0/SmtpStandIn.dll >>"${TMPDIR:-/tmp}/smtp-standin.log" 2>&1 &
    echo "start.sh: SMTP stand-in started (pid $!, mail to ${TMPDIR:-/tmp}/mail/)"
    for _ in $(seq 1 60); do answers "$SMTPSTANDIN_PORT" && break; sleep 1; done
fi

for _ in $(seq 1 60); do answers "$SQLSTANDIN_PORT" && exit 0; sleep 1; done
echo "start.sh: the SQL Server stand-in does not answer on 127.0.0.1:$SQLSTANDIN_PORT; see $LOG" >&2
exit 1
