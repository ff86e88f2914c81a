#!/bin/sh
# Stand-in for the update server: Python's own http.server on 127.0.0.1, port $1, serving stubs/www,
# which holds every file in Updater's list: placeholders, and the application's exe built from App.cs.
cd "$(dirname "$0")" && mcs -out:www/BeldeBex.v2.Win.exe App.cs && exec python3 -m http.server -b 127.0.0.1 -d www "$1"
