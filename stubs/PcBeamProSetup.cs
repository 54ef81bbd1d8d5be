// Stand-in for the PC-BeamPro V1.08.08 setup (an MSI package), with /quiet or without: it
// registers the product in the Uninstall key as Windows Installer does. Built into
// src/BeamageInstaller/Software/PC-BeamPro.exe, which the installer embeds.
using System;
using Microsoft.Win32;

class PcBeamProSetup
{
    const string ProductCode = "{5B0C3E0A-7C2F-4E8B-9B4D-1A0808080001}";

    static void Main(string[] args)
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + ProductCode))
        {
            key.SetValue("DisplayName", "PC-BeamPro V1.08.08");
            key.SetValue("UninstallString", "MsiExec.exe /X" + ProductCode);
        }

        Console.WriteLine("PC-BeamPro V1.08.08 installed.");
    }
}
