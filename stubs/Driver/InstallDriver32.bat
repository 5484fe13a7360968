#!/bin/sh
# Stand-in for InstallDriver32.bat of the DMX512 master's USB driver package (32-bit Windows),
# which these machines lack. The master's stand-in is reached through a pseudo-terminal and
# needs no driver.
echo "InstallDriver32.bat (stand-in): the stand-in DMX512 master needs no driver."
