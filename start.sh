#!/usr/bin/env bash
# Starts MariaDB, the site under fastcgi-mono-server4 and nginx in front of it on 127.0.0.1:$PORT.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
service mariadb start > /dev/null
(cd src && dotnet build -v q --nologo > /dev/null)
conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<CONF
daemon off;
pid $conf/nginx.pid;
error_log $conf/error.log;
events { }
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
trap 'kill 0' EXIT
fastcgi-mono-server4 --socket=tcp:127.0.0.1:$FASTCGI_PORT --applications=/:$PWD/src &
nginx -c "$conf/nginx.conf" &
echo "The site: http://127.0.0.1:$PORT/"
wait
