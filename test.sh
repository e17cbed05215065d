#!/usr/bin/env bash
# Builds every part into bin/ and runs all tests there under Mono (and Xvfb for the windows).
# Prints the summary as one line "N passed, N failed".
set -eu
cd "$(dirname "$0")"
dotnet build E-SET.sln -nologo -v q
export MONO_IOMAP=all
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd bin
# The e-filing server stand-in (stubs/Server) that the tests' config points at, for the length of the run.
# Another port (e.g. beside a second worktree's run): STUB_PORT=8766 bash test.sh.
port=${STUB_PORT:-8765}
sed -i "s#http://127.0.0.1:[0-9]*/#http://127.0.0.1:$port/#" E-SET.Tests.dll.config Updater.exe.config BoxCMD.exe.config S050.properties
mono Server.exe $port ServerData > ../server-output.txt 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 300); do grep -q "^Server on" ../server-output.txt && break; kill -0 $server 2>/dev/null || break; sleep 0.1; done
grep -q "^Server on" ../server-output.txt || { cat ../server-output.txt; exit 1; }
set +e
# The stages build forms on worker threads, and Mono's libgdiplus is not thread-safe: now and then its heap breaks
# and the runner dies (or hangs) before the summary. Such a run is run once more. The runner writes its process id
# to runner.pid, so that only the runner started here is ended (not another checkout's).
for try in 1 2; do
  rm -f runner.pid
  timeout -k 10 900 xvfb-run -a sh -c 'echo $$ > runner.pid; exec mono "$@"' runner "$runner" E-SET.Tests.dll -noshadow -xml ../tests-result.xml "$@" | tee ../tests-output.txt
  rc=${PIPESTATUS[0]}
  grep -q "=== TEST EXECUTION SUMMARY ===" ../tests-output.txt && break
  kill -9 "$(cat runner.pid 2>/dev/null)" 2>/dev/null; rc=1
done
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' ../tests-output.txt |
  awk '{p+=$1-$2-$3-$4; f+=$2+$3; s+=$4} END{printf "%d passed, %d failed, %d skipped\n", p, f, s}'
exit $rc
