#!/usr/bin/env bash
# Stand-in for the download server that the updater asks: it lays out a folder with "latest"
# (the version given) and "latest_download" (a zip holding the given WindowGrid.exe) and serves
# it on 127.0.0.1. Point the program at it with WINDOWGRID_UPDATE_URL=http://127.0.0.1:PORT/
# Usage: bash stubs/update-server.sh VERSION PATH/TO/WindowGrid.exe [PORT]
set -euo pipefail
version=$1 exe=$2 port=${3:-8080}
dir=$(mktemp -d)
printf '%s' "$version" > "$dir/latest"
python3 - "$exe" "$dir/latest_download" <<'PY'
import sys, zipfile
with zipfile.ZipFile(sys.argv[2], "w", zipfile.ZIP_DEFLATED) as z:
    z.write(sys.argv[1], "WindowGrid.exe")
PY
echo "Serving $dir on http://127.0.0.1:$port/"
cd "$dir"
exec python3 -m http.server "$port" --bind 127.0.0.1
