#!/usr/bin/env bash
# Starts DMX512control against the stand-in for the DMX512 master (stubs/): builds what it needs,
# joins the stand-in with two lamps to a pseudo-terminal at the PortName of DMX512control.xml, and
# runs the program under Mono from its build folder, with the modem-line shim preloaded. The
# stand-in is stopped when the program ends.
set -e
cd "$(dirname "$0")"
top=$PWD
dotnet build -nologo -v q
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
cd src/bin/Debug/net48
mkdir -p Driver && cp "$top"/stubs/Driver/* Driver/
port=$(sed -n 's:.*<PortName>\(.*\)</PortName>.*:\1:p' DMX512control.xml)
export MASTER="$top/stubs/DMX512Master/bin/Debug/net48/DMX512Master.exe"
export LAMP1="${LAMP1:-4C5400000001,1,4,Spot left,RGBW spot,1.0.7.2}"
export LAMP2="${LAMP2:-4C5400000002,9,4,Spot right,RGBW spot,1.0.7.2}"
socat pty,raw,echo=0,link="$port" SYSTEM:'IFS=; exec mono $MASTER $LAMP1 $LAMP2' &
master=$!
trap 'kill $master 2>/dev/null' EXIT
while [ ! -e "$port" ]; do sleep 0.1; done
MONO_IOMAP=all LD_PRELOAD="$top/stubs/ptyshim.so" mono DMX512control.exe "$@"
