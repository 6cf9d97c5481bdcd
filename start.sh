#!/usr/bin/env bash
# Starts the app in this terminal (run as root): builds everything, starts the server replacements and the launcher,
# which plays the phone on the data folder given (default ~/.sytevex). Its commands are listed in the README.
#   ./start.sh [DATA_FOLDER]
set -euo pipefail
cd "$(dirname "$0")"
data=$(mkdir -p "${1:-$HOME/.sytevex}" && cd "${1:-$HOME/.sytevex}" && pwd)
dotnet build -v q syteVex.slnx >&2
bash stubs/servers.sh start "$data/servers"
trap 'bash stubs/servers.sh stop "$data/servers"' EXIT
dotnet stubs/Launcher/bin/Debug/net10.0/Launcher.dll "$data"
