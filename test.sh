#!/usr/bin/env bash
# Installs what the site and its tests need, starts MariaDB, loads the schema when the database
# isn't there yet, builds the site and runs the tests.
set -e
cd "$(dirname "$0")"
packages="mono-complete mono-fastcgi-server4 nginx-light mariadb-server"
if ! dpkg -s $packages > /dev/null 2>&1
then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
service mariadb start > /dev/null
mariadb -e "USE mvcapp" 2> /dev/null || mariadb < src/schema.sql
dotnet test tests
