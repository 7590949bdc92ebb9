#!/usr/bin/env bash
# Builds Suite.sln (Release) and runs every test assembly under tests/ with the xunit 2.9.3
# net48 console runner under Mono, inside xvfb-run so that window code can run.
# Ends with the line "N passed, N failed"; exits non-zero when the build breaks or a test fails.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build Suite.sln -c Release -nologo -v:q || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }

runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp -d)
status=0
for project in tests/*/*.csproj; do
	name=$(basename "$project" .csproj)
	dll="$(dirname "$project")/bin/Release/net48/$name.dll"
	[ -f "$dll" ] || continue
	# Mono 6.8 at times hangs or crashes while it unloads a test domain that ran timers (after the
	# tests have finished); a runner that ends by a signal or is stopped after ten minutes runs again once.
	for attempt in 1 2; do
		rm -f "$results/$name.xml"
		xvfb-run -a timeout -k 10 600 mono "$runner" "$dll" -noshadow -nologo -xml "$results/$name.xml"
		rc=$?
		[ $rc -le 1 ] && break
		echo "$name: the runner ended with $rc"
	done
	[ $rc -eq 0 ] || status=1
	[ -f "$results/$name.xml" ] || { echo "$name: the runner wrote no results"; status=1; echo '<assemblies><assembly passed="0" failed="1"/></assemblies>' > "$results/$name.xml"; }
done

counts=$(python3 - "$results" <<'PY'
import sys, glob, xml.etree.ElementTree as ET
passed = failed = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
	for a in ET.parse(f).getroot().iter("assembly"):
		passed += int(a.get("passed", 0))
		failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(passed, failed)
PY
)
read -r passed failed <<< "$counts"
rm -rf "$results"
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$status" -eq 0 ]
