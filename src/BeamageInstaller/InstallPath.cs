/*
 * Declares an empty public class, InstallPath, with no members.
 */
namespace CameraInstaller
{
    public class InstallPath
    {
    }
}
