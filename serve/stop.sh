#!/bin/sh
# Stops what serve/start.sh started for ${PORT:-8080}.
RUN=${RUN_DIR:-/tmp/drasavex-${PORT:-8080}}
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/mono.pid" ] && kill "$(cat "$RUN/mono.pid")" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/mono.pid"
exit 0
