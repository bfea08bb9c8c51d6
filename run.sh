#!/usr/bin/env bash
# ./run.sh test builds the service and runs its tests; ./run.sh start serves it on
# http://127.0.0.1:${PORT:-8080}/ through fastcgi-mono-server4 behind nginx until it is stopped.
# Both first install what is missing and start the MariaDB stand-in of pck_opf_api.
set -euo pipefail
cd "$(dirname "$0")"
pacotes="mono-devel mono-fastcgi-server4 nginx-light mariadb-server"
dpkg -s $pacotes >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $pacotes; }
parar=""
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
    parar="service mariadb stop"
fi
trap 'kill $(jobs -p) 2>/dev/null || true; $parar' EXIT
mariadb < stubs/pck_opf_api.sql
if [ "${1:-}" = test ]; then
    dotnet test tests
    exit
fi
dotnet build src
pasta=$(mktemp -d)
cat > "$pasta/nginx.conf" <<EOF
pid $pasta/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:${PORT:-8080};
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
EOF
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -c "$pasta/nginx.conf" -g 'daemon off;' &
echo "Serving on http://127.0.0.1:${PORT:-8080}/ (Ctrl+C stops it)"
wait
