#!/bin/bash
# Runs the system's start (./run.sh AppMgr) with its own network (ports 5025, 64001, 64002), /dev/shm,
# TMPDIR, X server and copies of bin/drive and the DCntl records, so that it meets no other run:
#   unshare -n -m -p -f --mount-proc bash isolated.sh <repo root>
# Each line on stdin goes to the bus stand-in and its answers come out on stdout; "!open" and
# "!close" open and close the bus connection, any other "!command" runs inside and answers "!<status>".
root=$1
ip link set lo up
mount -t tmpfs tmpfs /dev/shm
mkdir -p /tmp/.X11-unix && mount -t tmpfs tmpfs /tmp/.X11-unix
export TMPDIR=$(mktemp -d)
cp -a "$root/bin/drive" "$TMPDIR/drive" && mount --bind "$TMPDIR/drive" "$root/bin/drive"
cp "$root/bin/native/DCntlLibrary.txt" "$TMPDIR/dcntl.txt" && mount --bind "$TMPDIR/dcntl.txt" "$root/bin/native/DCntlLibrary.txt"
Xvfb :1 -nolock -nolisten tcp -screen 0 1280x1024x24 >/dev/null 2>&1 &
export DISPLAY=:1 USERREMOTE_PORT=5025
sleep 1
"$root/run.sh" AppMgr >"$TMPDIR/appmgr.log" 2>&1 &
# the bus listens once AppMgr's start has ended (0x13A1 = 5025, state 0A = listen)
for i in $(seq 180); do grep -q ':13A1 00000000:0000 0A' /proc/net/tcp && break; sleep 1; done
cd "$root/bin"
reader=
while IFS= read -r line; do
  case "$line" in
    '!open') exec 3<>/dev/tcp/127.0.0.1/5025; cat <&3 & reader=$!; echo '!0' ;;
    '!close') kill $reader; exec 3>&-; sleep 1; echo '!0' ;;
    '!'*) bash -c "${line#!}" >&2; echo "!$?" ;;
    *) printf '%s\n' "$line" >&3 ;;
  esac
done
