#!/bin/bash
# Builds the terminal and its tests and runs them under mono inside xvfb-run; the MariaDB of
# db/start-mariadb.sh must be running. Prints the closing line "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
export ALSA_CONFIG_PATH="$PWD/tests/asound.conf"
dotnet build tests/CYBERELWMSTerminal.Tests.csproj -v q -nologo
export MONO_IOMAP=all
rm -f tests/bin/results.xml
set +e
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/CYBERELWMSTerminal.Tests.dll -parallel none -noshadow -xml tests/bin/results.xml "$@"
code=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
print(f"{int(a.get('passed')) } passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
