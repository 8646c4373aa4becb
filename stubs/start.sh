#!/bin/bash
# Starts the launcher as a user would, with the stand-ins from stubs/: builds the launcher, the
# scanner DLL (GameGuard), the game client, the prepare program and the window-function library,
# makes the launch data once (stubs/make-data.py), serves it on 127.0.0.1 with Python's
# http.server, and runs the launcher under Xvfb in the game folder. RUN_DIR (default .run) holds all of it; delete it
# to start afresh. Arguments are handed to xvfb-run's command, after the program.
set -e
cd "$(dirname "$0")/.."
RUN=${RUN_DIR:-$PWD/.run}
PORT=${DATA_PORT:-8765}
URL=http://127.0.0.1:$PORT/
LAUNCHER=$RUN/game/launcher
dotnet build SoldeRo.csproj -nologo -v q -o "$LAUNCHER"
dotnet build stubs/GameGuard/GameGuard.csproj -nologo -v q -o "$LAUNCHER"
dotnet build stubs/GameClient/GameClient.csproj -nologo -v q -o "$RUN/client"
dotnet build stubs/Prepare/Prepare.csproj -nologo -v q -o "$RUN/prepare"
gcc -shared -fPIC -o "$LAUNCHER/libuser32.so" stubs/win32/win32.c
cp "$LAUNCHER/libuser32.so" "$LAUNCHER/libkernel32.so"
[ -d "$RUN/www" ] || python3 stubs/make-data.py "$RUN" "$URL" "$RUN/client/GameClient.exe" "$RUN/prepare/Prepare.exe"
sed -i "s#<value></value>#<value>$URL</value>#" "$LAUNCHER/SoldeRo.exe.config"
python3 -m http.server "$PORT" --bind 127.0.0.1 --directory "$RUN/www" >"$RUN/server.log" 2>&1 &
trap "kill $!" EXIT
sleep 1
cd "$RUN/game"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1024x768x24" mono launcher/SoldeRo.exe "$@"
