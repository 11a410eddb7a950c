#!/bin/sh
# Stops what serve/start.sh started for ${PORT:-8080} and waits until both have ended.
RUN=${RUN_DIR:-/tmp/drasavex-${PORT:-8080}}
for name in nginx mono; do
  [ -f "$RUN/$name.pid" ] || continue
  pid=$(cat "$RUN/$name.pid")
  kill "$pid" 2>/dev/null
  for i in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
  kill -9 "$pid" 2>/dev/null
  rm -f "$RUN/$name.pid"
done
exit 0
