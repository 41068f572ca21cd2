#!/usr/bin/env bash
# Starts the ERP server stand-in on 127.0.0.1 in the background and the phone stand-in in the
# foreground; when the phone quits, the server is stopped.
# Usage: stubs/Phone/start.sh [data-folder] [port]   (defaults: ~/.onescreen-phone and 5080)
set -euo pipefail
cd "$(dirname "$0")/../.."
data="${1:-$HOME/.onescreen-phone}"
port="${2:-5080}"
log="${TMPDIR:-/tmp}/erp-server-$port.log"

echo "Building the phone and the ERP server..."
for project in stubs/Phone/Phone.csproj stubs/ErpServer/ErpServer.csproj; do
    if ! output=$(dotnet build "$project" -nologo -v q 2>&1); then
        echo "$output" >&2
        exit 1
    fi
done

dotnet stubs/ErpServer/bin/Debug/net10.0/ErpServer.dll --urls "http://127.0.0.1:$port" >"$log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null; wait "$server" 2>/dev/null || true' EXIT
for try in $(seq 150); do
    if ! kill -0 "$server" 2>/dev/null || [ "$try" = 150 ]; then
        echo "The ERP server did not start (is port $port taken?); its log: $log" >&2
        exit 1
    fi
    if grep -q "Now listening on" "$log"; then
        break
    fi
    sleep 0.2
done

echo "ERP server: http://127.0.0.1:$port (log: $log). Phone data: $data. Type quit to end."
dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll "$data"
