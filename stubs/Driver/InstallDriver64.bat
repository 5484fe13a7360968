#!/bin/sh
# Stand-in for InstallDriver64.bat of the DMX512 master's USB driver package (64-bit Windows),
# which these machines lack. The master's stand-in is reached through a pseudo-terminal and
# needs no driver.
echo "InstallDriver64.bat (stand-in): the stand-in DMX512 master needs no driver."
