#!/usr/bin/env bash
# Starts the program: the server stand-in on 127.0.0.1:5080 (its log in server.log), then the Device
# with the app on it. Type the Device's commands (README), one a line; `quit` ends both.
# Arguments go to the Device (--data DIR, --reset, --timeout SECONDS).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CaldaTia.sln -v quiet -nologo >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/CaldaTia.Server.dll --urls http://127.0.0.1:5080 > server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 100); do
  grep -q "listening on" server.log && break
  kill -0 $server 2>/dev/null || { cat server.log >&2; exit 1; }
  sleep 0.2
done
dotnet stubs/Device/bin/Debug/net10.0/CaldaTia.Device.dll "$@"
