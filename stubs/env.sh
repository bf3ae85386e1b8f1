# Environment of every start command and of the tests: Mono finds the stand-ins (stubs/) and
# the product's native helpers (native/) through stubs/mono.config, and the preloaded path
# library maps Windows drive and backslash paths onto bin/drive (see stubs/winpath).
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]:-$0}")/.." && pwd)"
export MONO_CONFIG="$ROOT/stubs/mono.config"
export LD_LIBRARY_PATH="$ROOT/bin/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
export WINROOT="$ROOT/bin/drive"
if [ -f "$ROOT/bin/native/libwinpath.so" ]; then
  export LD_PRELOAD="$ROOT/bin/native/libwinpath.so${LD_PRELOAD:+:$LD_PRELOAD}"
fi
