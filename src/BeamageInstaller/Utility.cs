/*
 * Declares an empty public class, Utility, with no members.
 */
namespace CameraInstaller
{
    public class Utility
    {
    }
}
