#!/usr/bin/env bash
# Stand-in for the office printers: starts CUPS with one queue, QuaveDexPrinter, whose backend
# writes each job to /tmp/quavedex-printer.out, and makes it the default printer.
set -euo pipefail
cat > /usr/lib/cups/backend/quavedex <<'BACKEND'
#!/bin/sh
[ $# -eq 0 ] && { echo 'direct quavedex "Unknown" "QuaveDex printer stand-in"'; exit 0; }
cat ${6:-} > /tmp/quavedex-printer.out
BACKEND
chmod 700 /usr/lib/cups/backend/quavedex
lpstat -r 2>/dev/null | grep -q "is running" || cupsd
for i in $(seq 50); do lpadmin -p QuaveDexPrinter -E -v quavedex:/ 2>/dev/null && break; sleep 0.2; done
lpadmin -d QuaveDexPrinter
