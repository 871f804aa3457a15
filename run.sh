#!/bin/bash
# Builds the game and the host, starts the game-server stand-in on loopback (port from the game's
# constants data file), runs the host on this terminal, and stops the server when the host ends.
# Usage: ./run.sh [persistentDataPath]   (else $GAME_DATA_PATH, else ./persistent)
cd "$(dirname "$0")" || exit 1

PORT=$(sed -n 's|.*"GAME_SERVER_URL": *"http://127\.0\.0\.1:\([0-9]*\)/*".*|\1|p' src/Resources/data_files/constants.txt)
PORT=${PORT:-8421}

for project in host/Host.csproj stubs/GameServer/GameServer.csproj; do
	if ! out=$(dotnet build "$project" -nologo -v q 2>&1); then
		echo "$out" | grep -E 'error' | sort -u >&2
		exit 1
	fi
done

dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$PORT" > /dev/null 2>&1 &
SERVER=$!
disown $SERVER
stop_server() {
	kill $SERVER 2>/dev/null
	while kill -0 $SERVER 2>/dev/null; do sleep 0.1; done
}
trap stop_server EXIT

# Waits until the server accepts connections on 127.0.0.1.
for i in $(seq 1 100); do
	if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then break; fi
	if ! kill -0 $SERVER 2>/dev/null; then echo "the game server did not start" >&2; exit 1; fi
	sleep 0.1
done

dotnet host/bin/Debug/net10.0/Host.dll "$@"
