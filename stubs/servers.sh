#!/usr/bin/env bash
# Starts or stops the replacements of the servers the app talks to (stubs/MailServer, stubs/DataExchangeServer), as root,
# after the machine setting of stubs/machine-setup.sh. Used by start.sh, .ci/run and the tests.
#   stubs/servers.sh start DIR   mails land in DIR/mails, the data-exchange state is DIR/exchange
#   stubs/servers.sh stop DIR
# The data-exchange server decrypts logins with the pass phrase the app's code holds (Datentransfer.CryptInternetPasswort).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dir=$(mkdir -p "$2" && cd "$2" && pwd)

stop() {
  for name in mail exchange; do
    [ -f "$dir/$name.pid" ] && kill "$(cat "$dir/$name.pid")" 2>/dev/null || true
    rm -f "$dir/$name.pid"
  done
}

wait_port() {
  for _ in $(seq 1 100); do (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.2; done
  echo "servers.sh: nothing listens on port $1; see $dir/*.log" >&2; return 1
}

case "$1" in
  start)
    stop
    sleep 0.5
    for port in 443 587; do
      (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && { echo "servers.sh: port $port is in use (servers of another data folder?)" >&2; exit 1; }
    done
    pfx=$(bash "$here/machine-setup.sh")
    for project in MailServer DataExchangeServer; do
      [ -f "$here/$project/bin/Debug/net10.0/$project.dll" ] || dotnet build -v q "$here/$project" >&2
    done
    phrase=$(sed -n 's/.*CryptInternetPasswort = "\(.*\)";.*/\1/p' "$here/../001_syteVex/src/Klassen/Datentransfer.cs")
    mkdir -p "$dir/mails" "$dir/exchange"
    nohup dotnet "$here/MailServer/bin/Debug/net10.0/MailServer.dll" --port 587 --mails "$dir/mails" --cert "$pfx" > "$dir/mail.log" 2>&1 &
    echo $! > "$dir/mail.pid"
    nohup dotnet "$here/DataExchangeServer/bin/Debug/net10.0/DataExchangeServer.dll" --state "$dir/exchange" --pass-phrase "$phrase" --urls https://127.0.0.1:443 \
      --Kestrel:Certificates:Default:Path "$pfx" --Kestrel:Certificates:Default:Password "" > "$dir/exchange.log" 2>&1 &
    echo $! > "$dir/exchange.pid"
    wait_port 587 && wait_port 443 ;;
  stop) stop ;;
  *) echo "usage: servers.sh start|stop DIR" >&2; exit 2 ;;
esac
