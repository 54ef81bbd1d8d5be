#!/bin/sh
# Compiles the stand-ins of stubs/ (mcs, gcc): CyUSB.dll, libuser32.so, MsiExec.exe and the
# VC_redist setups into stubs/bin; the PC-BeamPro setup, the firmware updater, the driver
# installer and the driver files into the payload folders that the installer embeds.
set -e
cd "$(dirname "$0")"
app=../src/BeamageInstaller
mkdir -p bin "$app/Software" "$app/Drivers/x64" "$app/Drivers/x86"
mcs -nologo -target:library -out:bin/CyUSB.dll CyUSB.cs
gcc -shared -fPIC -o bin/libuser32.so user32.c
mcs -nologo -out:bin/MsiExec.exe MsiExec.cs
mcs -nologo -out:bin/VC_redist.x64.exe VcRedist.cs
cp bin/VC_redist.x64.exe bin/VC_redist.x86.exe
mcs -nologo -out:"$app/Software/PC-BeamPro.exe" PcBeamProSetup.cs
mcs -nologo -out:"$app/Software/BeamageUpdater_V1.70.exe" BeamageUpdater.cs
mcs -nologo -out:"$app/Drivers/BeamDriversInstaller_x64.exe" BeamDriversInstaller.cs
cp "$app/Drivers/BeamDriversInstaller_x64.exe" "$app/Drivers/BeamDriversInstaller_x86.exe"
for arch in x64 x86
do
    cp cyusb3.inf "$app/Drivers/$arch/cyusb3.inf"
    : > "$app/Drivers/$arch/cyusb3.cat"
    : > "$app/Drivers/$arch/CYUSB3.sys"
done
