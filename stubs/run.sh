#!/bin/sh
# Starts the built BeamPro Installer under Mono with the stand-ins in reach: stubs/bin is the
# working directory (MsiExec.exe) and on LD_LIBRARY_PATH (libuser32.so for user32.dll).
set -e
bin=$(cd "$(dirname "$0")/bin" && pwd)
cd "$bin"
LD_LIBRARY_PATH="$bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" exec mono ../../src/BeamageInstaller/bin/Debug/net48/BeamageInstaller.exe "$@"
