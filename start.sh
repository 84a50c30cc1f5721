#!/bin/bash
# Starts AlnoMex, passing its arguments on (for example "~/AlnoMex/Lesson1.imk open"), with the
# stand-ins it needs from stubs/: the portal on 127.0.0.1:${PORTAL_PORT:-18080}, reached
# through http_proxy, and netsh, regsvr32 and the browser on PATH. Under Xvfb when there is no
# display. Builds the program first if it has not been built.
root=$(cd "$(dirname "$0")" && pwd)
exe=$root/AlnoMex/bin/Debug/AlnoMex.exe
[ -f "$exe" ] || dotnet build "$root/AlnoMex/AlnoMex.csproj" -nologo -v q || exit 1
port=${PORTAL_PORT:-18080}
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
  python3 "$root/stubs/portal/portal.py" "$port" &
  trap "kill $!" EXIT
  sleep 1
fi
export PATH="$root/stubs/commands:$PATH" MONO_IOMAP=all http_proxy="http://127.0.0.1:$port"
run=()
[ -n "$DISPLAY" ] || run=(xvfb-run -a -s "-screen 0 1280x800x24")
"${run[@]}" mono "$exe" "$@"
