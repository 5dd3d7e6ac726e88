#!/usr/bin/env bash
# Starts the local PostgreSQL and makes the role and database that config/TORMETO.config names.
set -euo pipefail
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main >/dev/null
pg_lsclusters -h | grep -q "^$ver main .* online" || pg_ctlcluster "$ver" main start -- -t 900  # a large data directory left unclean takes minutes to recover
for i in $(seq 1 30); do su postgres -c "psql -qtAc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='tormeto'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"create role tormeto login superuser password 'tormeto'\""
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='tormeto'\"" | grep -q 1 ||
  su postgres -c "createdb -O tormeto -E UTF8 -T template0 tormeto"
