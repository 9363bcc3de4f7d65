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
  MONO_IOMAP=all xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/VPro.Tests/bin/Debug/net48/VPro.Tests.dll -noshadow -parallel none -class "VPro.Tests.$class" || rc=1
done
exit $rc
