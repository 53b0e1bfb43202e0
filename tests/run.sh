#!/usr/bin/env bash
# Builds every project, runs the tests under Mono and Xvfb and prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj --nologo -v q -clp:ErrorsOnly || exit 1
mkdir -p stubs/bin && gcc -shared -fPIC -o stubs/bin/serial-lines.so stubs/serial-lines.c -ldl || exit 1
out=tests/bin/Debug/net48
gcc -shared -fPIC -o $out/libwinspool.drv.so stubs/winspool.c -lcups && cp $out/libwinspool.drv.so $out/libwinspool.Drv.so || exit 1
root=$(pwd)
packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')
results=$(mktemp)
export HOME=$(mktemp -d) MONO_IOMAP=all
export TMPDIR="$HOME"
cd "$HOME"
LD_PRELOAD="$root/stubs/bin/serial-lines.so" timeout 1200 xvfb-run -a mono --debug "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    "$root/tests/bin/Debug/net48/Tests.dll" -noshadow -xml "$results"
status=$?
python3 - "$results" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
except Exception:
    print("0 passed, 1 failed")
PY
exit $status
