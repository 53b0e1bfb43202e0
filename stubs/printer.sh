#!/usr/bin/env bash
# Stand-in for the office printers: starts CUPS with one queue, QuaveDexPrinter, that writes each
# job to /tmp/quavedex-printer.out, and makes it the default printer.
set -euo pipefail
conf=/etc/cups/cups-files.conf
grep -q '^FileDevice Yes' "$conf" || echo 'FileDevice Yes' >> "$conf"
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p QuaveDexPrinter -E -v file:///tmp/quavedex-printer.out
lpadmin -d QuaveDexPrinter
