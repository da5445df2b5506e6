#!/bin/bash
# Starts the restore client on a backup of FOLDER, served by the stand-in restore server.
# Usage: ./start-client.sh FOLDER
# Each run backs FOLDER up once more into the store (a new version of what changed); set
# RESTORE_STORE to a folder to keep the store between runs, otherwise a new temporary one is made.
set -euo pipefail
src=$(readlink -f "$1")
root=$(cd "$(dirname "$0")" && pwd)
bin="$root/RestoreClient/bin/Debug/net48"
server="$root/stubs/RestoreServer/bin/Debug/net48/RestoreServer.exe"
dotnet build "$root/RestoreClient.slnx" -p:UseSharedCompilation=false -v q -nologo
store=${RESTORE_STORE:-$(mktemp -d)/store}
station=(--store "$store" --client demo --station pc1)
mono "$server" "${station[@]}" --backup "$src" --config "$bin/DKConfig.dat"
mono "$server" "${station[@]}" --serve &
server_pid=$!
trap 'kill $server_pid 2>/dev/null' EXIT
# The client reads DKConfig.dat and its C:\temp folder relative to its own folder.
cd "$bin"
mkdir -p C:/temp
ln -sfn C: c:
sleep 2
MONO_IOMAP=all mono RestoreClient.exe
