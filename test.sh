#!/usr/bin/env bash
# Builds the game with its stand-ins and runs the tests: the SharpUnit tests in the Test scene, then
# every play script tests/*.play against the server stand-in, which this script starts and stops.
#
# A play script is player commands, one a line. A line "// scene: NAME" starts a new player run in
# scene NAME; the runs of one script share a folder, so what one run keeps in PlayerPrefs the next
# one finds, as on a device. Without such a line the script is one run from the Login scene.
#
# Several players at once: a script tests/NAME.play with companions tests/NAME.2.play,
# tests/NAME.3.play, ... runs together with them, each a player in its own folder, against a server
# stand-in of their own (so the game ids, and the decks the server deals, are the same every time).
# To wait for what another player does, a line "// until TEXT" gives the player "wait 1" and "show",
# each pair once the last one was shown, until TEXT is logged or shown (looking 400 times at most,
# about two minutes; then "expect TEXT" fails the run).
#
# Each script, or group, has a server stand-in of its own, and one that fails runs once more, on a
# fresh server, before it counts: players of a group run on real time against each other (pings,
# turn clocks, the draft's timers), and the game takes any reply that begins with "KO" or "RT" for a
# kick or a retry (GameManager.DoPost), which an encrypted reply does by chance once in 2048 calls.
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

# Starts a server stand-in on a free port, kept in $port.
servers=""
trap 'kill $servers 2>/dev/null || true' EXIT
start_server() {
	port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')
	local log=$(mktemp)
	dotnet stubs/server/bin/Debug/net10.0/Server.dll "$port" > "$log" 2>&1 &
	servers="$servers $!"
	for i in $(seq 50); do grep -q listening "$log" && break; sleep 0.2; done
}

# Passes the lines of run file $1 to the player, whose output goes to $2, holding back at "// until"
# until TEXT is in the output after where the last "// until" found its text.
feed() {
	trap '' PIPE
	local line text at i shown want from=0
	while IFS= read -r line; do
		case "$line" in
		"// until "*)
			text=${line#// until }
			want=0
			for i in $(seq 400); do
				at=$(tail -c +$((from + 1)) "$2" | grep -boF -- "$text" | head -1 | cut -d: -f1)
				if [ -n "$at" ]; then from=$((from + at + ${#text})); continue 2; fi
				# The next wait goes once the player has shown the last one, so that a long command
				# before the line does not pile waits up behind it.
				shown=$(grep -c '^> show$' "$2" || true)
				if [ "$shown" -ge "$want" ]; then
					printf 'wait 1\nshow\n' || return 0
					want=$((shown + 1))
				fi
				sleep 0.3
			done
			echo "expect $text" || return 0;;
		*) echo "$line" || return 0;;
		esac
	done < "$1"
}

# Runs the player runs of one play script in a fresh folder against the server on $port.
run_script() {
	local script=$1 dir=$(mktemp -d) run n
	awk -v dir="$dir" 'BEGIN { n = 0; f = dir "/run0" }
		/^\/\/ scene:/ { if (seen) { n++; f = dir "/run" n } sub(/^\/\/ scene: */, ""); scene[n] = $0; seen = 1; next }
		/^\/\// { print > f; next }
		{ seen = 1; print > f }
		END { for (i = 0; i <= n; i++) print (i in scene ? scene[i] : "Login") > (dir "/scene" i) }' "$script"
	for run in $(ls "$dir" | grep '^run' | sort -V); do
		n=${run#run}
		: > "$dir/out$n"
		if ! (cd "$dir" && feed "$run" "out$n" | http_proxy="http://127.0.0.1:$port" timeout 300 dotnet "$player" "$(cat scene$n)" > "out$n" 2>&1); then
			echo "--- $script (run $n) failed; its last lines:"
			tail -40 "$dir/out$n"
			echo "play $script: FAILED"
			return 1
		fi
	done
	echo "play $script: passed"
}

for script in tests/*.play; do
	[ -e "$script" ] || continue
	case "$script" in *.[0-9].play) continue;; esac
	companions=$(ls "${script%.play}".[0-9].play 2>/dev/null || true)
	for attempt in 1 2; do
		start_server
		logs=""
		pids=""
		failed=0
		for s in "$script" $companions; do
			log=$(mktemp)
			logs="$logs $log"
			run_script "$s" > "$log" &
			pids="$pids $!"
		done
		for p in $pids; do wait $p || failed=1; done
		cat $logs
		[ $failed = 0 ] && break
		[ $attempt = 1 ] && echo "($script failed once; it runs once more)"
	done
	[ $failed = 0 ] || status=1
done
exit $status
