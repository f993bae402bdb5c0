#!/bin/bash
# Runs a command with N environment sensor board stand-ins (envboard.py) as its serial ports.
#
#   stubs/run-with-boards.sh N -- command [args...]
#
# Builds ptyserial.so if it is missing, starts envboard.py with N boards, then runs the command
# as root in a private mount namespace whose /dev is a fresh tmpfs holding the machine's /dev
# entries (bound) except ttyS*, ttyUSB* and ttyACM*, plus the boards' ptys bound as
# /dev/ttyUSB0 .. /dev/ttyUSB<N-1>: Mono's SerialPort.GetPortNames lists just those, and the
# machine's console (/dev/ttyS0) is not there to open. LD_PRELOAD=ptyserial.so lets Mono open
# the ptys. The host's /dev is not touched. The stand-in is stopped when the command ends, and
# the command's exit code is returned.
here=$(cd "$(dirname "$0")" && pwd)

if [ "$1" = "--in-namespace" ]; then
    # Inside the namespace: $2 is the pty list, then the command.
    # Only in a mount namespace of its own (unshare's child), never on the machine's /dev.
    ns=$(readlink /proc/self/ns/mnt) parent_ns=$(readlink "/proc/$PPID/ns/mnt")
    [ -n "$ns" ] && [ -n "$parent_ns" ] && [ "$ns" != "$parent_ns" ] || exit 1
    read -r -a ptys <<< "$2"
    shift 2
    back=$PWD
    cd /dev || exit 1
    # The cwd keeps the old /dev reachable (as .) after the tmpfs covers /dev; mount -c keeps
    # the relative sources relative to it.
    mount -t tmpfs -o mode=755 envboard-dev /dev || exit 1
    for f in *; do
        case "$f" in ttyS*|ttyUSB*|ttyACM*) continue ;; esac
        if [ -L "$f" ]; then
            ln -s "$(readlink "$f")" "/dev/$f"
        elif [ -d "$f" ]; then
            mkdir "/dev/$f" && mount -c --rbind "$f" "/dev/$f"
        else
            : > "/dev/$f" && mount -c --bind "$f" "/dev/$f"
        fi
    done
    # tmpfs lists the newest entry first: made from the last down, they list as ttyUSB0, 1, ...
    for ((i = ${#ptys[@]} - 1; i >= 0; i--)); do
        : > "/dev/ttyUSB$i" && mount --bind "${ptys[$i]}" "/dev/ttyUSB$i" || exit 1
    done
    cd "$back" || exit 1
    export LD_PRELOAD="$here/ptyserial.so${LD_PRELOAD:+:$LD_PRELOAD}"
    exec "$@"
fi

n=$1
if ! [[ "$n" =~ ^[0-9]+$ ]] || [ "$2" != "--" ] || [ $# -lt 3 ]; then
    echo "usage: $0 N -- command [args...]" >&2
    exit 2
fi
shift 2

if [ ! -f "$here/ptyserial.so" ]; then
    gcc -shared -fPIC -O2 -o "$here/ptyserial.so" "$here/ptyserial.c" -ldl || exit 1
fi

coproc BOARDS { exec python3 -u "$here/envboard.py" --boards "$n"; }
board_pid=$BOARDS_PID
trap 'kill "$board_pid" 2>/dev/null' EXIT
trap 'exit 130' INT
trap 'exit 143' TERM
ptys=()
for ((i = 0; i < n; i++)); do
    read -r -u "${BOARDS[0]}" p || { echo "envboard.py did not start" >&2; exit 1; }
    ptys+=("$p")
done

unshare -m --propagation private bash "$here/${0##*/}" --in-namespace "${ptys[*]}" "$@"
