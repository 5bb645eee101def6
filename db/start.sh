#!/usr/bin/env bash
# Starts the local PostgreSQL 15, creates the role and database danzneh when missing, and loads
# db/schema.sql into it. Run as root (or as a user who may run commands as postgres).
set -euo pipefail
cd "$(dirname "$0")"
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
as_pg() { if [ "$(id -un)" = postgres ]; then "$@"; else runuser -u postgres -- "$@"; fi; }
as_pg psql -qtAc "select 1 from pg_roles where rolname='danzneh'" | grep -q 1 ||
  as_pg psql -qc "create role danzneh login password 'danzneh'"
as_pg psql -qtAc "select 1 from pg_database where datname='danzneh'" | grep -q 1 ||
  as_pg psql -qc "create database danzneh owner danzneh"
PGPASSWORD=danzneh PGOPTIONS='-c client_min_messages=warning' psql -q -v ON_ERROR_STOP=1 -h localhost -U danzneh -d danzneh -f schema.sql
