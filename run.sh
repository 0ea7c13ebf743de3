#!/usr/bin/env bash
# Builds, tests and starts the programs under Mono (the stand-in for Windows here).
#   bash run.sh test                       build and run every test; last line: "N passed, N failed"
#   bash run.sh scanner                    start the scanner
#   bash run.sh wizard /fullname=.. ...    start the update wizard with its arguments
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
export MONO_IOMAP=all

# Debian packages the build, the programs and the tests need, installed when missing.
PACKAGES="mono-complete libgdiplus xvfb xauth poppler-utils libtiff-tools cups printer-driver-cups-pdf fonts-crosextra-carlito fonts-dejavu-core"
missing=$(for p in $PACKAGES; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

# The CUPS PDF printer: every print lands as a PDF in $HOME/PDF.
running() { lpstat -r 2>/dev/null | grep -q "scheduler is running"; }
if ! running; then
  /usr/sbin/cupsd -f > /tmp/cupsd.log 2>&1 &
  for i in $(seq 50); do running && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
  lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF
fi

dotnet build GARRETRAScanner.slnx -v q -nologo >/tmp/build.log 2>&1 || { cat /tmp/build.log; exit 1; }
BIN="$ROOT/GARRETRAScanner/bin/Debug/net48"
X=""; [ -z "${DISPLAY:-}" ] && X="xvfb-run -a"

case "${1:-}" in
  test)
    set +e
    $X dotnet test GARRETRAScanner.slnx --no-build -nologo 2>&1 | tee /tmp/test.log
    rc=${PIPESTATUS[0]}
    passed=$(grep -oE 'Passed: +[0-9]+' /tmp/test.log | awk '{s+=$2} END {print s+0}')
    failed=$(grep -oE 'Failed: +[0-9]+' /tmp/test.log | awk '{s+=$2} END {print s+0}')
    echo "$passed passed, $failed failed"
    exit $rc ;;
  scanner)
    cd "$BIN" && exec $X mono GARRETRAScanner.exe ;;
  wizard)
    shift; cd "$BIN" && exec $X mono UpdateServiceClient.exe "$@" ;;
  *)
    sed -n 2,6p "$0"; exit 1 ;;
esac
