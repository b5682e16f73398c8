#!/bin/sh
# Starts the alcohol checker stand-in (checker.py) on a pseudo-terminal linked at PORT, e.g.
#   stubs/checker.sh /dev/ttyUSB70 stubs/checker-records.txt [ID_FILE]
# and first builds stubs/bin/ptyioctl.so, the LD_PRELOAD library the program needs to open it
# (with no arguments it only builds that library).
set -e
dir=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$dir/bin"
[ "$dir/bin/ptyioctl.so" -nt "$dir/ptyioctl.c" ] || gcc -shared -fPIC -o "$dir/bin/ptyioctl.so" "$dir/ptyioctl.c" -ldl
[ $# -ge 2 ] || exit 0
exec socat pty,raw,echo=0,link="$1" EXEC:"python3 $dir/checker.py $2 $3"
