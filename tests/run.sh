#!/usr/bin/env bash
# Builds the program and the stand-in, then checks the restart as a user runs it.
cd "$(dirname "$0")/.."
name=$(sed -n 's/.*processName = "\(.*\)";/\1/p' src/Program.cs)
stub=$PWD/stubs/bin/$name
mkdir -p stubs/bin && cc -o "$stub" stubs/background.c && dotnet build src -v q -nologo >/dev/null || exit 1
pids() { pgrep -xf "$stub" | sort; }
pkill -xf "$stub"; sleep 0.5
passed=0 failed=0
check() { if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $*"; fi; }

(setsid "$stub" &); (setsid "$stub" &); sleep 0.5
old=$(pids)
mono src/bin/Debug/net48/RestartMDQSB.exe
new=$(pids)
kept=$(comm -12 <(echo "$old") <(echo "$new"))
started=$(comm -13 <(echo "$old") <(echo "$new"))
check [ "$(wc -w <<<"$kept")" = 1 -a "$(wc -w <<<"$started")" = 1 ]
check [ "$(readlink "/proc/$started/exe")" = "$stub" ]
pkill -xf "$stub"; sleep 0.5

(setsid "$stub" &); sleep 0.5; chmod -x "$stub"
mono src/bin/Debug/net48/RestartMDQSB.exe 2>/dev/null
check [ $? = 1 ]
chmod +x "$stub"

mono src/bin/Debug/net48/RestartMDQSB.exe
check [ $? = 0 -a -z "$(pids)" ]
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
