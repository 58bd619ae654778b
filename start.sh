#!/usr/bin/env bash
# Starts the site: builds it if needed, then serves src/ (or $SITE_DIR) with fastcgi-mono-server4
# behind nginx on 127.0.0.1:$PORT (default 8080). The first request creates the database
# (src/App_Data/ixtezo.db) from src/App_Data/schema.sql when it is missing. Ctrl-C stops both.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
SITE="${SITE_DIR:-$ROOT/src}"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-$((PORT + 1))}"
RUN="${RUN_DIR:-$ROOT/.run/$PORT}"

# Mono reads "/a/b" as an absolute file: URI under UriKind.RelativeOrAbsolute; .NET reads it as relative.
export MONO_URI_DOTNETRELATIVEORABSOLUTE=true

dll="$ROOT/src/bin/IXTEZO.Web.dll"
if [ ! -f "$dll" ] || [ -n "$(find "$ROOT/src" "$ROOT/stubs" \( -name '*.cs' -o -name '*.csproj' -o -name '*.props' \) -newer "$dll" -not -path '*/obj/*' | head -1)" ]; then
  # Starts that run at once (the tests start two sites) build one after the other.
  mkdir -p "$ROOT/.run"
  flock "$ROOT/.run/build.lock" dotnet build "$ROOT/src/IXTEZO.Web.csproj" -nologo -v q
fi

mkdir -p "$RUN/tmp" "$SITE/App_Data"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 50m;
  client_body_temp_path $RUN/tmp/body;
  fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi;
  scgi_temp_path $RUN/tmp/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    index index.aspx;
    location ~* \.(css|js|png|jpe?g|gif|ico|svg|swf|woff2?|ttf|eot|txt|zip|rar|pdf|doc|xls|mp4|flv)\$ {
      try_files \$uri @mono;
    }
    location ~* (\.cs|\.config|\.db|\.sql|/bin/|/App_Data/) { return 404; }
    location / { try_files /nonexistent @mono; }
    location @mono {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF

export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog=false > "$RUN/mono.log" 2>&1 &
mono_pid=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null || true; wait 2>/dev/null || true' INT TERM EXIT
echo "Site: http://127.0.0.1:$PORT/ (logs in $RUN)"
wait -n
