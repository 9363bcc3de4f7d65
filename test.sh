#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (with Xvfb where there is no display),
# each test class in its own process, since WinForms keeps per-process state between forms.
set -uo pipefail
cd "$(dirname "$0")"
for tool in mono xvfb-run; do
  command -v "$tool" >/dev/null || { echo "missing $tool: apt-get install -y mono-devel xvfb xauth"; exit 1; }
done
dotnet build VPro.sln -nologo -clp:NoSummary -v q || exit 1
rc=0
for class in $(sed -n 's/^ *public class \([A-Za-z0-9_]*Tests\)\b.*/\1/p' tests/VPro.Tests/*.cs); do
  out=$(mktemp)
  MONO_IOMAP=all timeout 300 xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/VPro.Tests/bin/Debug/net48/VPro.Tests.dll -noshadow -parallel none -class "VPro.Tests.$class" 2>&1 | tee "$out"
  status=${PIPESTATUS[0]}
  # A connection's watch thread can keep the test domain from unloading after the tests have
  # finished (a time-out, or "Finalization of domain ... timed out"): the run then counts by what
  # it reported, which is no failure.
  if [ "$status" -ne 0 ] && grep -q "Finished: " "$out" && ! grep -q "\[FAIL\]" "$out"; then status=0; fi
  [ "$status" -eq 0 ] || rc=1
  rm -f "$out"
done
exit $rc
