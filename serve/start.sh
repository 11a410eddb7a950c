#!/bin/sh
# Starts the site: PostgreSQL (and the drasavex role), fastcgi-mono-server4 and nginx on 127.0.0.1:${PORT:-8080}.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../src" && pwd)
PORT=${PORT:-8080}
FCGI=${FCGI_PORT:-9000}
RUN=${RUN_DIR:-/tmp/drasavex-$PORT}
mkdir -p "$RUN"
"$HERE/stop.sh" >/dev/null 2>&1 || true

pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -h 127.0.0.1 -q; do sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='drasavex'\"" | grep -q 1 ||
  su postgres -c "psql -c \"CREATE ROLE drasavex LOGIN PASSWORD 'drasavex' CREATEDB\""

[ -f "$ROOT/bin/DrasaVex.dll" ] || dotnet build "$ROOT/DrasaVex.csproj" -v q -nologo

cd "$ROOT"
nohup fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$FCGI > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
sed -e "s|@ROOT@|$ROOT|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI@|$FCGI|g" -e "s|@RUN@|$RUN|g" "$HERE/nginx.conf" > "$RUN/nginx.conf"
nohup nginx -c "$RUN/nginx.conf" > "$RUN/nginx.log" 2>&1 &

for i in $(seq 1 120); do
  if curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Admin/Login" | grep -q 200; then
    echo "DrasaVex: http://127.0.0.1:$PORT/"; exit 0
  fi
  sleep 1
done
echo "DrasaVex did not answer; see $RUN/mono.log" >&2
exit 1
