#!/bin/bash
# Stand-in for the server of the update package: builds a sample SiUpdate.zip holding
# SolraFen.Common.dll and SolraFen.BloodHound.dll (placeholder contents) and serves it
# on 127.0.0.1:PORT until it is stopped.
set -e
port=${1:?usage: stubs/update-server.sh PORT}
cd "$(mktemp -d)"
echo "SolraFen.Common placeholder" > SolraFen.Common.dll
echo "SolraFen.BloodHound placeholder" > SolraFen.BloodHound.dll
python3 -m zipfile -c SiUpdate.zip SolraFen.Common.dll SolraFen.BloodHound.dll
echo "Serving http://127.0.0.1:$port/SiUpdate.zip"
exec python3 -m http.server "$port" --bind 127.0.0.1
