#!/usr/bin/env bash
# Builds the library, the stand-ins, the example and the tests, then runs the tests under Xvfb and
# Mono. Installs Mono and Xvfb from Debian's packages first where either is missing.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
	sudo=""
	[ "$(id -u)" = 0 ] || sudo=sudo
	$sudo apt-get update
	$sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth
fi
dotnet build example/Example.csproj
dotnet build tests/FZ_CustomControl.Tests.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a -s "-screen 0 1024x768x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/bin/Debug/net48/FZ_CustomControl.Tests.dll -parallel none
