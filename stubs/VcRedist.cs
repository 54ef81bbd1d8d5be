// Stand-in for Microsoft's Visual C++ 2015-2022 Redistributable setup, VC_redist.x64.exe and
// VC_redist.x86.exe: it registers the redistributable of the architecture its own file name
// gives in the Uninstall key, as the real setup does.
using System;
using System.IO;
using Microsoft.Win32;

class VcRedist
{
    static void Main()
    {
        string arch = Path.GetExtension(Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0])).TrimStart('.');
        string name = "Microsoft Visual C++ 2015-2022 Redistributable (" + arch + ") - 14.40.33816";
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VC_redist." + arch))
        {
            key.SetValue("DisplayName", name);
        }

        Console.WriteLine(name + " installed.");
    }
}
