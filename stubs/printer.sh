#!/usr/bin/env bash
# Stand-in for the office printers: starts CUPS with one queue, QuaveDexPrinter, whose backend
# keeps each job as a file of /tmp/quavedex-printer named by its job id, and makes it the default
# printer.
set -euo pipefail
cat > /usr/lib/cups/backend/quavedex <<'BACKEND'
#!/bin/sh
[ $# -eq 0 ] && { echo 'direct quavedex "Unknown" "QuaveDex printer stand-in"'; exit 0; }
cat ${6:-} > /tmp/quavedex-printer.part-$1
mv /tmp/quavedex-printer.part-$1 /tmp/quavedex-printer/$(printf %08d $1)
BACKEND
chmod 700 /usr/lib/cups/backend/quavedex
mkdir -p /tmp/quavedex-printer
lpstat -r 2>/dev/null | grep -q "is running" || cupsd
for i in $(seq 50); do lpadmin -p QuaveDexPrinter -E -v quavedex:/ 2>/dev/null && break; sleep 0.2; done
lpadmin -d QuaveDexPrinter
