#!/usr/bin/env bash
# Builds the library into example/bin, copies the npm scripts and theme into the site, and serves it
# at http://127.0.0.1:8080/Default.aspx: nginx in front of fastcgi-mono-server4 on 127.0.0.1:9081.
# Ctrl-C, or `example/serve.sh stop`, stops both.
set -euo pipefail
cd "$(dirname "$0")"
site=$(pwd)
state=$site/.serve

stop() {
    for pid in "$state"/*.pid; do
        [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
        rm -f "$pid"
    done
}

if [ "${1:-}" = stop ]; then stop; exit 0; fi

(cd .. && npm ci && dotnet build src/jQueryDotNet.Extras/jQueryDotNet.Extras.csproj -o "$site/bin")

modules=../node_modules
mkdir -p js css/ui-lightness "$state/temp"
cp "$modules/jquery-ui-bundle/jquery-ui.css" css/ui-lightness/jquery-ui-1.7.1.custom.css
cp -r "$modules/jquery-ui-bundle/images" css/ui-lightness/
cp "$modules/jquery.maskedinput/src/jquery.maskedinput.js" "$modules/qtip2/dist/jquery.qtip.js" "$modules/qtip2/dist/jquery.qtip.css" ../stubs/jquery.jqzoom.js js/

stop
trap 'stop; exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9081 > "$state/fastcgi.log" 2>&1 &
echo $! > "$state/fastcgi.pid"
nginx -p "$state/" -e error.log -c "$site/nginx.conf" -g 'daemon off;' &
echo $! > "$state/nginx.pid"
echo "Serving http://127.0.0.1:8080/Default.aspx (Ctrl-C stops)"
wait
