#!/usr/bin/env bash
# Starts Fence as a user would after installing it: the installer's part on first start (install.sh), the gate
# server's stand-in, then Fence.exe, on $DISPLAY if there is one, else under Xvfb.
# FENCE_DATA: the folder of LocalDB and of the filtering service's stand-in (default ~/.fence);
# GATE_PORT: the gate server's port (default 18765). Arguments go to Fence.exe (e.g. -open).
set -e
cd "$(dirname "$0")"
data=${FENCE_DATA:-$HOME/.fence}
port=${GATE_PORT:-18765}
export FILTERINGCLI_STORE="$data" MONO_IOMAP=all
[ -f "$data/DraroVia.dat" ] || bash install.sh "$data" "http://127.0.0.1:$port/"
mkdir -p "$data/updates"
mono bin/GateServer.exe "$port" --updates "$data/updates" --log "$data/gate.log" --state "$data/gate.xml" &
gate=$!
trap 'kill $gate' EXIT
# App.Restart starts a new Fence and ends the old one; the new one inherits the pipe to cat, so cat (and with it
# the gate server and Xvfb) lasts until the last Fence has exited.
fence='mono bin/Fence.exe "$@" | cat'
if [ -n "${DISPLAY:-}" ]; then
	bash -c "$fence" fence "$@"
else
	xvfb-run -a -s "-screen 0 1280x1024x24" bash -c "$fence" fence "$@"
fi
