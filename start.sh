#!/usr/bin/env bash
# Builds if needed, starts the RipperServer stand-in on a free loopback port and runs the program.
# The "CD" is the folder in RR_CD_DIR (default: ~/RingtoneRipperCD).
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
exe=RingtoneRipper/bin/Debug/net48/RingtoneRipper.exe
server=stubs/RipperServer/bin/Debug/net48/RipperServer.exe
if [ ! -f "$exe" ] || [ ! -f "$server" ] || [ -n "$(find Common_Interfaces IxsaLin RingtoneRipper stubs -newer "$exe" -type f -not -path '*/bin/*' -not -path '*/obj/*' | head -1)" ]; then
	dotnet build
fi
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
mono "$server" "$port" &
server_pid=$!
trap 'kill $server_pid 2>/dev/null' EXIT
sleep 1
export MONO_IOMAP=all
export http_proxy="http://127.0.0.1:$port/"
export PATH="$root/stubs/bin:$PATH"
export RR_CD_DIR="${RR_CD_DIR:-$HOME/RingtoneRipperCD}"
mono "$exe"
