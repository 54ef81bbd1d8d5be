// Stand-in for the BeamPro camera firmware updater V1.70. No camera can be attached here, so it
// says so and exits 0, as the updater does when it finds no camera.
using System;

class BeamageUpdater
{
    static void Main()
    {
        Console.WriteLine("Camera firmware updater V1.70: no camera is attached, nothing to update.");
    }
}
