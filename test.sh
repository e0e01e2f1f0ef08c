#!/usr/bin/env bash
# Builds everything (the programs, the stand-ins, the tests) and runs every test under Mono on the
# device's screen (device.sh): bash test.sh
set -eu -o pipefail
here=$(cd "$(dirname "$0")" && pwd)
cd "$here"
dotnet build DalbeTro.sln -nologo -v quiet
source "$here/device.sh"
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
log=$(mktemp)
status=0
for tests in */tests/bin/Debug/net48/*.Tests.dll; do
  mono "$runner" "$tests" -parallel none -noappdomain 2>&1 | tee -a "$log" || status=1
done
# xunit's summary lines, added up into the one plain closing line
awk -F'[:,] *' '/Total: [0-9]+, Errors/ { t += $2; e += $4; f += $6; s += $8 }
  END { printf "tests: %d passed, %d failed, %d skipped\n", t - e - f - s, e + f, s; if (t == 0 || e + f > 0) exit 1 }' "$log" || status=1
rm -f "$log"
exit $status
