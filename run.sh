#!/bin/bash
# Builds the program and serves it on http://127.0.0.1:${PORT:-8080}/ : nginx in front of
# mono-fastcgi-server4 (the stand-in for IIS). The database is created from db/schema.sql when
# missing. Ctrl-C stops both servers.
#   PORT          the address's port (8080)
#   FASTCGI_PORT  the FastCGI server's port on 127.0.0.1 (PORT+1)
#   WEB_ROOT      the folder served (web/ beside this script)
#   NO_BUILD=1    serve what is built already
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-$((PORT + 1))}"
WEB_ROOT="$(cd "${WEB_ROOT:-$ROOT/web}" && pwd)"
RUN="$WEB_ROOT/../.run-$PORT"
export MONO_IOMAP=all

if [ "${NO_BUILD:-0}" != 1 ]; then
	dotnet build "$ROOT/Enterprise.csproj" -nologo -v q
fi
mkdir -p "$WEB_ROOT/App_Data"
if [ ! -f "$WEB_ROOT/App_Data/Enterprise.db" ]; then
	sqlite3 "$WEB_ROOT/App_Data/Enterprise.db" < "$ROOT/db/schema.sql"
fi

rm -rf "$RUN"
mkdir -p "$RUN"
RUN="$(cd "$RUN" && pwd)"
USER_LINE=""
[ "$(id -u)" = 0 ] && USER_LINE="user root;"
cat > "$RUN/nginx.conf" <<CONF
$USER_LINE
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 256; }
http {
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	access_log $RUN/access.log;
	client_max_body_size 20m;
	server {
		listen 127.0.0.1:$PORT;
		root $WEB_ROOT;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_index default.aspx;
			fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
		}
	}
}
CONF

fastcgi-mono-server4 /applications=/:"$WEB_ROOT/" /socket=tcp:127.0.0.1:$FASTCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
FASTCGI_PID=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX_PID=$!
trap 'kill $NGINX_PID $FASTCGI_PID 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
echo "http://127.0.0.1:$PORT/default.aspx  (admin / 1234)"
wait -n $FASTCGI_PID $NGINX_PID
