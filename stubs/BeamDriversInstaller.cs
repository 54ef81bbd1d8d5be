// Stand-in for the camera driver installer, BeamDriversInstaller_x64.exe and _x86.exe, called as
// <1|2> "<path of cyusb3.inf>" (1 for x86, 2 for x64). Installing a driver is Windows' work: it
// says what it would install and exits 0 when the .inf is there, 2 otherwise (1 would mean
// "already installed").
using System;
using System.IO;

class BeamDriversInstaller
{
    static int Main(string[] args)
    {
        if (args.Length != 2 || (args[0] != "1" && args[0] != "2"))
        {
            Console.Error.WriteLine("Usage: BeamDriversInstaller <1|2> \"<path of cyusb3.inf>\"");
            return 2;
        }

        if (!File.Exists(args[1]))
        {
            Console.Error.WriteLine("Driver file not found: " + args[1]);
            return 2;
        }

        Console.WriteLine("Installing the " + (args[0] == "2" ? "x64" : "x86") + " CYUSB3 camera driver from " + args[1]);
        return 0;
    }
}
