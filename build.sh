#!/usr/bin/env bash
# The one build command: builds the native side (stubs/ and native/, gcc), every assembly of
# All.sln (net48), assembles the runtime layout in bin/, then runs the tests under Xvfb and Mono.
# ./build.sh --no-test builds only.
set -euo pipefail
cd "$(dirname "$0")"
make -s -C stubs
dotnet build All.sln -nologo -v q -clp:ErrorsOnly
mkdir -p bin && if [ -d runtime ]; then cp -r runtime/. bin/; fi
. stubs/env.sh
[ "${1:-}" = "--no-test" ] && exit 0
# -noreset: between two test projects the last client leaves, and an X server that resets then
# refuses a client that connects during the reset ("Could not open display").
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test All.sln --no-build -nologo -m:1
