#!/usr/bin/env bash
# Stand-in for an RS-485 serial line with DCON modules on it, devices this machine lacks.
#
# Usage: serial-line.sh PORT [ADDR=NAME ...] -- COMMAND [ARG ...]
# Links a pseudo-terminal pair (socat) under /dev/ttyS<PORT>, which Mono lists as a serial port
# (COM<PORT> in the program), starts modules.py on the other end to answer for the modules at the
# hex addresses ADDR with their names, and runs COMMAND with modemlines.c preloaded, so that
# Mono's SerialPort can open the pseudo-terminal. All ends when COMMAND does, with its exit code.
# PORT must be a number the machine has no /dev/ttyS for.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=$1
shift
modules=()
while [ "$1" != "--" ]; do
    modules+=("$1")
    shift
done
shift

work=$(mktemp -d)
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true; rm -rf "$work"' EXIT
gcc -shared -fPIC -O2 -o "$work/modemlines.so" "$here/modemlines.c" -ldl
socat "pty,link=/dev/ttyS$port,raw,echo=0" "pty,link=$work/device,raw,echo=0" &
pids+=($!)
for _ in $(seq 50); do
    [ -e "$work/device" ] && [ -e "/dev/ttyS$port" ] && break
    sleep 0.1
done
python3 "$here/modules.py" "$work/device" "${modules[@]}" &
pids+=($!)
LD_PRELOAD="$work/modemlines.so${LD_PRELOAD:+:$LD_PRELOAD}" "$@"
