#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (with Xvfb where there is no display).
set -euo pipefail
cd "$(dirname "$0")"
for tool in mono xvfb-run; do
  command -v "$tool" >/dev/null || { echo "missing $tool: apt-get install -y mono-devel xvfb xauth"; exit 1; }
done
dotnet build VPro.sln -nologo -clp:NoSummary -v q
MONO_IOMAP=all xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/VPro.Tests/bin/Debug/net48/VPro.Tests.dll -noshadow -parallel none
