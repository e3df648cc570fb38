-- Stand-in for SQL Server: the T-SQL functions, operators and types that the program's SQL uses and
-- PostgreSQL lacks, defined on PostgreSQL. stubs/SqlServer loads this file into each database before
-- the project's procedures (ZenviLin/sql/*.sql), at first use and again when it changes.
-- Every statement may run again on the same database.

-- SQL Server compares text without regard to case: the stand-in turns the varchar(n) columns of
-- CREATE/ALTER TABLE into citext, and procedures take their string parameters as citext.
CREATE EXTENSION IF NOT EXISTS citext;

-- ISNULL(a, b): a, or b when a is NULL. One polymorphic function serves numeric, int, text/citext and
-- timestamp alike; an untyped literal takes the other argument's type (isnull(gst, 0), isnull(name, '')).
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';

-- LEN(s): the number of characters, trailing blanks not counted.
CREATE OR REPLACE FUNCTION len(text) RETURNS integer
    LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';

-- GETDATE(): the current local date and time, to the millisecond, as DATETIME has it.
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp
    LANGUAGE sql VOLATILE AS 'SELECT clock_timestamp()::timestamp(3)';

DO $$
BEGIN
    -- a + b on strings concatenates them (text, citext, and untyped literals: A.ACCOUNTNAME + ',' + ADDRESS1);
    -- NULL + 'x' is NULL, as in SQL Server.
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+'
                   AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
        CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
    END IF;
    -- the DATETIME type name, for casts and declarations (the stand-in makes DDL's datetime columns timestamp)
    IF NOT EXISTS (SELECT 1 FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace
                   WHERE t.typname = 'datetime' AND n.nspname = 'public') THEN
        CREATE DOMAIN public.datetime AS timestamp;
    END IF;
END
$$;
