#!/bin/bash
# Builds Updater and runs the real Updater.exe under mono against the stub update server, each test in a fresh folder.
cd "$(dirname "$0")/.." && www=$PWD/stubs/www exe=$PWD/src/bin/Release/net48/Updater.exe port=8765
dotnet build src -c Release -nologo -v q || exit 1
stubs/serve.sh $port >/dev/null 2>&1 & srv=$! tmp=$(mktemp -d)
trap 'kill $srv; mv "$tmp"/*.dll "$www" 2>/dev/null; rm -rf "$tmp"' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do kill -0 $srv || exit 1; sleep 0.2; done

updater() { out=$(MONO_IOMAP=all mono "$exe" http://127.0.0.1:$port/ </dev/null); }
served() { for f in "$www"/*; do cmp -s "$f" "${f##*/}" || return 1; done; }

t_job() { # kills the application, replaces every listed file, starts the application
  cp /bin/sleep BeldeBex.v2.Win; ./BeldeBex.v2.Win 60 & local app=$!
  echo old > Model.xafml
  updater; wait $app 2>/dev/null; [ $? = 137 ] && served && grep -q "BeldeBex.v2.Win started" <<<"$out"
}

t_error() { # a file the server lacks is reported, its old copy is gone, the next files still come
  echo old > MELNERAUtilities.dll; mv "$www/MELNERAUtilities.dll" "$tmp"
  updater; served; local r=$?
  mv "$tmp/MELNERAUtilities.dll" "$www"
  [ $r = 0 ] && [ ! -e MELNERAUtilities.dll ] && grep -q "Phat sinh loi" <<<"$out"
}

pass=0 fail=0
for t in t_job t_error; do
  mkdir "$tmp/$t" && cd "$tmp/$t"
  if $t; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $t"; echo "$out"; fi
done
echo "$pass passed, $fail failed"; [ $fail = 0 ]
