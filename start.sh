#!/usr/bin/env bash
# Starts PMIS on http://127.0.0.1:$PMIS_PORT/ : the SQL Server stand-in (stubs/SqlServer) on the port
# of src/Web.config's connection string, fastcgi-mono-server4 and nginx. Ctrl-C stops all three.
# Settings (environment): PMIS_PORT (default 8080), PMIS_SITE (folder served, default src),
# PMIS_RUN (database, logs, nginx files; default run), PMIS_NO_BUILD=1 to skip the build.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PMIS_PORT:-8080}
SITE=$(realpath "${PMIS_SITE:-src}")
RUN=$(mkdir -p "${PMIS_RUN:-run}" && realpath "${PMIS_RUN:-run}")
[ "$PMIS_NO_BUILD" = 1 ] || dotnet build PMIS.sln -v q -nologo
DB_PORT=$(grep -o '127\.0\.0\.1,[0-9]*' "$SITE/Web.config" | head -1 | cut -d, -f2)
FCGI_PORT=$((PORT + 1000))
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT INT TERM

dotnet stubs/SqlServer/bin/SqlServer.dll "$DB_PORT" "$RUN/pmis.db" src/App_Data/PMIS.sql &
# The server runs in $RUN: there Mono (MONO_IOMAP=all) finds the Windows paths the code names, such as
# C:\Users\...\x.xlsx, as files of that literal name.
(cd "$RUN" && MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:"$SITE"/ /socket=tcp:127.0.0.1:$FCGI_PORT > fastcgi.log 2>&1) &
mkdir -p "$RUN/nginx"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_max_body_size 50m;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location = / { return 302 /Default.aspx; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf" &
echo "PMIS: http://127.0.0.1:$PORT/Login.aspx"
wait
