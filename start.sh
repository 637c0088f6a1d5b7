#!/usr/bin/env bash
# Démarre IHM_capteurs sous Mono avec le remplaçant du serveur multicanal (stubs/MulticanalServer).
# Usage : ./start.sh [/echo] [/snxnBrut]   (arguments passés au programme)
set -uo pipefail
cd "$(dirname "$0")"
RACINE=$(pwd)
PORT=31000
SORTIE=$RACINE/001_IHMcapteurs/bin/Debug/net48
SERVEUR=$RACINE/stubs/MulticanalServer/bin/Debug/net48/MulticanalServer.exe

# Construit si besoin (incrémental).
dotnet build -nologo -v q stubs/MulticanalServer/MulticanalServer.csproj || exit 1
dotnet build -nologo -v q 001_IHMcapteurs/IHM_capteurs.csproj || exit 1

# Lance le serveur multicanal, sauf s'il répond déjà sur son port ; il s'arrête à la fin.
PID_SERVEUR=
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
    mono "$SERVEUR" $PORT &
    PID_SERVEUR=$!
    trap '[ -n "$PID_SERVEUR" ] && kill $PID_SERVEUR 2>/dev/null' EXIT
    for _ in $(seq 50); do
        (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break
        sleep 0.2
    done
fi

cd "$SORTIE" || exit 1
if [ -z "${DISPLAY:-}" ]; then
    xvfb-run -a -s "-screen 0 1280x1024x24" mono IHM_capteurs.exe "$@"
else
    mono IHM_capteurs.exe "$@"
fi
