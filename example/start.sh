#!/usr/bin/env bash
# The start: builds the game, starts the game server stand-in on 127.0.0.1 and runs the game with the
# given options, reading one command a line from standard input until it ends or the game quits.
set -e
cd "$(dirname "$0")/.."
out=$(dotnet build example/Example.csproj -nologo -v q 2>&1) || { echo "$out" >&2; exit 1; }
source stubs/GameServer/serve.sh
dotnet example/bin/Debug/net10.0/Example.dll "$@"
