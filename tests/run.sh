#!/bin/sh
# Builds the program and checks its four jobs under mono, on a virtual display of its own when there is none.
cd "$(dirname "$0")/.." || exit 2
[ -n "$DISPLAY" ] || exec xvfb-run -a sh "$0"
dotnet build src/SetITHitWebDAVServerLicense.csproj -o bin || exit 2
exe=bin/SetITHitWebDAVServerLicense.exe
pass=0
fail=0

# check JOB EXPECTED ACTUAL
check()
{
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1: got $3, want $2"; fi
}

# dialog EXE TITLE: runs EXE license, presses Return in the window named TITLE and prints the exit code,
# or "no window" when none appeared
dialog()
{
    timeout 60 mono "$1" license & p=$!
    w=$(timeout 30 xdotool search --sync --name "$2" 2>/dev/null | head -n 1)
    [ -n "$w" ] && xdotool key --window "$w" Return 2>/dev/null
    wait $p
    r=$?
    [ -n "$w" ] && echo $r || echo "no window"
}

timeout 30 mono $exe
check "no argument" 1 $?
timeout 30 mono $exe License
check "other argument" 0 $?
check "license" 0 "$(dialog $exe '^Registration$')"
# Without the wizard library beside it, the load error must show in a message box.
mkdir -p bin/alone && cp $exe bin/alone/
check "license without the wizard" 0 "$(dialog bin/alone/SetITHitWebDAVServerLicense.exe '^OK$')"

echo "$pass passed, $fail failed"
[ $fail -eq 0 ]
