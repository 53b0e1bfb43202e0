#!/usr/bin/env bash
# Builds and starts the program under Xvfb with its stand-ins: the printer queue, the stub web
# application on http://127.0.0.1:8090/ (files from $QUAVEDEX_WEB/files, uploads into
# $QUAVEDEX_WEB/uploads), the scanner's pages from $QUAVEDEX_WEB/pages, the serial lines shim and
# the print spooler's.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build QuaveDexScanner/QuaveDexScanner.csproj -v q --nologo -clp:ErrorsOnly
mkdir -p stubs/bin && gcc -shared -fPIC -o stubs/bin/serial-lines.so stubs/serial-lines.c -ldl
bash stubs/printer.sh
web=${QUAVEDEX_WEB:-/tmp/quavedex-web}
mkdir -p "$web/files" "$web/uploads" "$web/pages"
out=$PWD/QuaveDexScanner/bin/Debug/net48
gcc -shared -fPIC -o "$out/libwinspool.drv.so" stubs/winspool.c -lcups && cp "$out/libwinspool.drv.so" "$out/libwinspool.Drv.so"
mono "$out/Stubs.exe" 8090 "$web/files" "$web/uploads" &
export MONO_IOMAP=all QUAVEDEX_SCANNER_PAGES=${QUAVEDEX_SCANNER_PAGES:-$web/pages}
shim=$PWD/stubs/bin/serial-lines.so
cd "$web"
LD_PRELOAD=$shim xvfb-run -a mono "$out/QuaveDexScanner.exe"
