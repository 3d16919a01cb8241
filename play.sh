#!/usr/bin/env bash
# Starts the game: the server stand-in (on 127.0.0.1:$PORT, default 8080, left running for other
# players; "play.sh stop" stops it) and the player in the current folder, which keeps the account
# in PlayerPrefs.txt. Arguments: the first scene (default Login).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
if [ "${1:-}" = stop ]; then
	pkill -f "Server.dll $port" || true
	exit 0
fi
dotnet build "$root/player/Player.csproj" -nologo -v q -clp:ErrorsOnly > /dev/null
dotnet build "$root/stubs/server/Server.csproj" -nologo -v q -clp:ErrorsOnly > /dev/null
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
	nohup dotnet "$root/stubs/server/bin/Debug/net10.0/Server.dll" "$port" > "$root/server.log" 2>&1 &
	for i in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
fi
http_proxy="http://127.0.0.1:$port" exec dotnet "$root/player/bin/Debug/net10.0/Player.dll" "$@"
