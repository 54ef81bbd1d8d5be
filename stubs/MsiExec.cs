// Stand-in for Windows Installer (MsiExec.exe), only in the form the installer calls:
// /x {PRODUCT-CODE} /Qn removes that product's Uninstall key. Exit codes as Windows Installer's:
// 0 done, 1605 no such product, 1639 any other command line.
using System;
using Microsoft.Win32;

class MsiExec
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || !args[0].Equals("/x", StringComparison.OrdinalIgnoreCase))
        {
            Console.Error.WriteLine("Only MsiExec.exe /x {PRODUCT-CODE} /Qn is supported.");
            return 1639;
        }

        using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true))
        {
            if (uninstall == null || uninstall.OpenSubKey(args[1]) == null)
            {
                Console.Error.WriteLine("Product " + args[1] + " is not installed.");
                return 1605;
            }

            uninstall.DeleteSubKeyTree(args[1]);
        }

        Console.WriteLine("Product " + args[1] + " removed.");
        return 0;
    }
}
