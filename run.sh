#!/usr/bin/env bash
# Start command of every program: ./run.sh <Program> [args...] runs bin/<Program>.exe under Mono
# with the stand-ins (stubs/env.sh). Needs a display: under Xvfb use xvfb-run -a ./run.sh <Program>.
set -e
cd "$(dirname "$0")"
. stubs/env.sh
cd bin
exec mono --debug "$1.exe" "${@:2}"
