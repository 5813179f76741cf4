#!/usr/bin/env bash
# The start: builds the game, starts the game server stand-in on 127.0.0.1 and runs the game with the
# given options, reading one command a line from standard input until it ends or the game quits.
set -e
cd "$(dirname "$0")/.."
for project in stubs/GameServer/GameServer.csproj example/Example.csproj; do
  out=$(dotnet build "$project" -nologo -v q 2>&1) || { echo "$out" >&2; exit 1; }
done
port=${GAME_SERVER_PORT:-8765}
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
WWW_HOST_MAP="game-server.example=http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll "$@"
