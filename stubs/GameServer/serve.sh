# Sourced by example/start.sh and .ci/run from the project's root: builds the game server stand-in, starts
# it on 127.0.0.1:$GAME_SERVER_PORT (8765), stops it when the script exits, and points the game's server
# name at it through WWW_HOST_MAP.
port=${GAME_SERVER_PORT:-8765}
out=$(dotnet build stubs/GameServer/GameServer.csproj -nologo -v q 2>&1) || { echo "$out" >&2; exit 1; }
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
export WWW_HOST_MAP="game-server.example=http://127.0.0.1:$port"
