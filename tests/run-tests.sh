#!/bin/bash
# Builds everything and runs all tests under a virtual display; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
rm -rf TestResults
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24 -extension MIT-SHM" \
  dotnet test RestoreClient.slnx -p:UseSharedCompilation=false \
  --logger "trx;LogFileName=results.trx" --results-directory TestResults
status=$?
python3 - <<'PY'
import glob, re
counters = [re.search(r'<Counters [^>]*', open(f).read()).group(0) for f in glob.glob("TestResults/*.trx")]
passed = sum(int(re.search(r'passed="(\d+)"', c).group(1)) for c in counters)
failed = sum(int(re.search(r'failed="(\d+)"', c).group(1)) for c in counters)
print("%d passed, %d failed" % (passed, failed))
PY
exit $status
