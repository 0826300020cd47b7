#!/usr/bin/env bash
# Builds every project of the solution and runs all test assemblies under Mono (windows under
# Xvfb). Prints the closing line "N passed, N failed" and exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Brimeto.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mkdir -p TestResults
assemblies=$(ls tests/*/bin/Debug/*.Tests.dll 2>/dev/null)
if [ -z "$assemblies" ]; then
  echo "0 passed, 0 failed"
  exit 0
fi
xvfb-run -a mono "$runner" $assemblies -noshadow -xml TestResults/results.xml
status=$?
python3 - <<'PY' || status=1
import xml.etree.ElementTree as ET
root = ET.parse("TestResults/results.xml").getroot()
asm = root.findall("assembly")
passed = sum(int(a.get("passed", 0)) for a in asm)
failed = sum(int(a.get("failed", 0)) + int(a.get("errors", 0)) for a in asm)
print(f"{passed} passed, {failed} failed")
PY
exit $status
