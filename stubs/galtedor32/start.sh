#!/usr/bin/env bash
# Stand-in for the hotel's SQL Anywhere server: starts MariaDB on this machine if it isn't running,
# creates the database Galtedor32 afresh with the user dba / sql, and loads schema.sql into it.
set -e
here=$(dirname "$(readlink -f "$0")")
mysqladmin ping --silent >/dev/null 2>&1 || service mariadb start
for _ in $(seq 30); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
mysql <<'SQL'
drop database if exists Galtedor32;
create database Galtedor32 character set utf8mb4;
create user if not exists 'dba'@'localhost' identified by 'sql';
grant all on Galtedor32.* to 'dba'@'localhost';
SQL
mysql Galtedor32 < "$here/schema.sql"
