#!/usr/bin/env bash
# Builds the game with its stand-ins and runs the tests: the SharpUnit tests in the Test scene, then
# every play script tests/*.play against the server stand-in, which this script starts and stops.
#
# A play script is player commands, one a line. A line "// scene: NAME" starts a new player run in
# scene NAME; the runs of one script share a folder, so what one run keeps in PlayerPrefs the next
# one finds, as on a device. Without such a line the script is one run from the Login scene.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
dotnet build player/Player.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/server/Server.csproj -nologo -v q -clp:ErrorsOnly
player="$root/player/bin/Debug/net10.0/Player.dll"
status=0

out=$(mktemp)
dotnet "$player" Test < /dev/null | tee "$out" | grep -E "FAILED|passed, .* failed|^Error" || true
grep -q " passed, 0 failed" "$out" || status=1

port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')
serverlog=$(mktemp)
dotnet stubs/server/bin/Debug/net10.0/Server.dll "$port" > "$serverlog" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 50); do grep -q listening "$serverlog" && break; sleep 0.2; done

for script in tests/*.play; do
	[ -e "$script" ] || continue
	dir=$(mktemp -d)
	awk -v dir="$dir" 'BEGIN { n = 0; f = dir "/run0" }
		/^\/\/ scene:/ { if (seen) { n++; f = dir "/run" n } sub(/^\/\/ scene: */, ""); scene[n] = $0; seen = 1; next }
		/^\/\// { print > f; next }
		{ seen = 1; print > f }
		END { for (i = 0; i <= n; i++) print (i in scene ? scene[i] : "Login") > (dir "/scene" i) }' "$script"
	ok=1
	for run in $(ls "$dir" | grep '^run' | sort -V); do
		n=${run#run}
		if ! (cd "$dir" && http_proxy="http://127.0.0.1:$port" timeout 300 dotnet "$player" "$(cat scene$n)" < "$run" > "out$n" 2>&1); then
			ok=0
			echo "--- $script (run $n) failed; its last lines:"
			tail -40 "$dir/out$n"
			break
		fi
	done
	if [ $ok = 1 ]; then echo "play $script: passed"; else echo "play $script: FAILED"; status=1; fi
done
exit $status
