/*
 * Drives the installer's main form through its buttons and keyboard shortcut, and checks the
 * labels, progress bar, registry Uninstall entries, files and message boxes that each action
 * should leave behind. A static constructor runs once per run: it points the registry and local
 * application data at a fresh temporary folder and moves the working directory to stubs/bin. Each
 * test's constructor then resets the Uninstall key to two redistributable entries. ShowForm opens
 * the form and starts a timer that closes and records any message box, so a test can click a
 * button synchronously and then assert on the collected texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BeamageInstaller.Tests
{
    // Each test shows a MainForm as Program does and works it through its buttons, on the stand-ins
    // of stubs/: the registry, the local application data and the working directory are the tests' own.
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Registry path shared by Register, InstalledProducts and the per-test reset.
        /// </summary>
        private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string BeamPro = "PC-BeamPro V1.08.08";
        private static readonly string InstallerFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Edmund Optics\BeamPro Installer";
        /// <summary>
        /// Assigned in the static constructor only after XDG_DATA_HOME is set, so it resolves
        /// inside the temporary root.
        /// </summary>
        private static readonly string LocalData;

        /// <summary>
        /// Texts of the message boxes closed by the ShowForm timer; tests use Assert.Single or
        /// Assert.Empty to check how many boxes appeared.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private MainForm form;

        /// <summary>
        /// The environment variables are set before LocalData is read, so that value lands under
        /// the new root. The loop climbs parent directories from the test binaries until one
        /// contains stubs/bin.
        /// </summary>
        static MainFormTests()
        {
            string root = Path.Combine(Path.GetTempPath(), "BeamProInstallerTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            Directory.CreateDirectory(Path.Combine(root, "data"));
            LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "bin")))
            {
                stubs = Path.GetDirectoryName(stubs);
            }

            // As stubs/run.sh starts the program: MsiExec.exe is found in the working directory
            Directory.SetCurrentDirectory(Path.Combine(stubs, "stubs", "bin"));
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an Uninstall key
        /// holding exactly the x64 and x86 redistributables. Passing false makes the delete a no-op
        /// when the key is absent, as on a fresh registry.
        /// </summary>
        public MainFormTests()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Uninstall, false);
            Register("VC_redist.x64", "Microsoft Visual C++ 2015-2022 Redistributable (x64) - 14.40.33816", null);
            Register("VC_redist.x86", "Microsoft Visual C++ 2015-2022 Redistributable (x86) - 14.40.33816", null);
        }

        public void Dispose()
        {
            // Null only if the test never reached ShowForm. Disposing the form also stops the
            // message-box timer through its Disposed handler.
            form?.Dispose();
        }

        [Fact]
        public void StartShowsBeamProInstallerAndCreatesItsFolders()
        {
            // Removing the folder first means the assertion below proves the form creates it on
            // start.
            if (Directory.Exists(InstallerFolder))
            {
                Directory.Delete(InstallerFolder, true);
            }

            ShowForm();

            Assert.Equal("BeamPro Installer", Find<Label>("labelInstallerName").Text);
            Assert.Contains("V1.08.08", Find<Button>("buttonPCBeamage").Text);
            Assert.Contains("V1.70", Find<Button>("buttonCameraFirmware").Text);
            Assert.True(Directory.Exists(InstallerFolder));
            Assert.True(Directory.Exists(LocalData + @"\Edmund Optics"));
            Assert.True(File.Exists(LocalData + @"\Edmund Optics\BeamProInstallationDate.csv"));
            Assert.True(File.Exists(LocalData + @"\Edmund Optics\InstallationLog.csv"));
        }

        [Fact]
        public void WindowSurvivesABackgroundClickAndCloses()
        {
            ShowForm();

            // OnMouseDown is protected, so reflection simulates a left click at (10,10) on the
            // form background without a real mouse.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
            Find<Button>("btnClose").PerformClick();

            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void PCBeamProButtonInstallsAndWritesTheInstallationDate()
        {
            ShowForm();

            Find<Button>("buttonPCBeamage").PerformClick();

            Assert.Contains(BeamPro, InstalledProducts());
            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
            Assert.Equal(BeamPro + " has been installed!", Find<Label>("labelCurrentProcess").Text);
            DateTime today = DateTime.Today;
            // The file is compared line by line, in this exact order of four lines.
            Assert.Equal(new[] { today.Month.ToString(), today.Year.ToString(), "6", "1" }, File.ReadAllLines(LocalData + @"\Edmund Optics\BeamProInstallationDate.csv"));
        }

        [Fact]
        public void PCBeamProButtonUninstallsAnOlderVersionThroughMsiExec()
        {
            // An older version is registered with an MsiExec uninstall string, so the click must
            // remove its key as well as add the new product.
            Register("{0C2E5A10-1D3B-4F6A-8E70-1A0710000001}", "PC-BeamPro V1.07.10", "MsiExec.exe /X{0C2E5A10-1D3B-4F6A-8E70-1A0710000001}");
            ShowForm();

            Find<Button>("buttonPCBeamage").PerformClick();

            Assert.DoesNotContain("PC-BeamPro V1.07.10", InstalledProducts());
            Assert.Contains(BeamPro, InstalledProducts());
            Assert.Equal(100, Find<CircularProgressBar>("circularProgressBar").Value);
            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
        }

        [Fact]
        public void InstallAllNamesPCBeamProAndTheCameraDrivers()
        {
            ShowForm();

            Find<Button>("buttonInstallAll").PerformClick();

            Assert.Contains(BeamPro, InstalledProducts());
            // The expected label contains a newline between its two parts.
            Assert.Equal(BeamPro + " and Camera Drivers\nhave been installed!", Find<Label>("labelCurrentProcess").Text);
        }

        [Fact]
        public void InstallAllWithoutTheX64RedistributableKeepsTheInstallAndClaimsNoDrivers()
        {
            // With only the x64 entry removed, the software install must still finish while the
            // label stops short of mentioning drivers.
            Registry.LocalMachine.DeleteSubKeyTree(Uninstall + @"\VC_redist.x64");
            ShowForm();

            Find<Button>("buttonInstallAll").PerformClick();

            Assert.Contains("Redistributable for (x64)", Assert.Single(messages));
            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
            Assert.Equal(BeamPro + " has been installed!", Find<Label>("labelCurrentProcess").Text);
            Assert.Equal(100, Find<CircularProgressBar>("circularProgressBar").Value);
        }

        [Fact]
        public void CtrlShiftIRunsTheManualInstallation()
        {
            ShowForm();

            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.I) });

            Assert.Contains(BeamPro, InstalledProducts());
            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
        }

        [Fact]
        public void InstallWithoutTheX86RedistributableAsksForItAndStillEnds()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Uninstall + @"\VC_redist.x86");
            ShowForm();

            Find<Button>("buttonPCBeamage").PerformClick();

            string message = Assert.Single(messages);
            Assert.Contains("Redistributable for (x86)", message);
            Assert.Contains("BEAMPRO", message);
            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
        }

        [Fact]
        public void DriversInstallAndTheirTemporaryFolderIsRemoved()
        {
            ShowForm();

            Find<Button>("buttonCameraDriver").PerformClick();

            Assert.Equal("Driver installed successfully!", Find<Label>("labelCurrentProcess").Text);
            // The temporary driver folder must be gone after a successful install.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "TaldelioEO_Drivers")));
            Assert.Empty(messages);
        }

        [Fact]
        public void DriversWithoutTheX64RedistributableAskForItAndReset()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Uninstall + @"\VC_redist.x64");
            ShowForm();

            Find<Button>("buttonCameraDriver").PerformClick();

            string message = Assert.Single(messages);
            Assert.Contains("Redistributable for (x64)", message);
            Assert.Contains("BEAMPRO", message);
            // A missing redistributable must leave both labels empty and the progress bar at 0.
            Assert.Equal("", Find<Label>("labelSoftwareName").Text);
            Assert.Equal("", Find<Label>("labelCurrentProcess").Text);
            Assert.Equal(0, Find<CircularProgressBar>("circularProgressBar").Value);
        }

        [Fact]
        public void CameraFirmwareRunsTheUpdaterAndRemovesIt()
        {
            ShowForm();

            Find<Button>("buttonCameraFirmware").PerformClick();

            Assert.Equal("Done!", Find<Label>("labelSoftwareName").Text);
            Assert.Equal("Camera Firmware V1.70", Find<Label>("labelCurrentProcess").Text);
            // Only the updater executable is checked as removed, not its folder.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "TaldelioEO_Firmware", "BeamageUpdater_V1.70.exe")));
            Assert.Empty(messages);
        }

        [Fact]
        public void HelpExtractsTheInstallerGuide()
        {
            ShowForm();

            Find<Button>("buttonHelp").PerformClick();

            byte[] guide;
            // The extracted file must match the embedded resource byte for byte; the resource name
            // is the assembly's manifest name for the guide.
            using (Stream stream = typeof(MainForm).Assembly.GetManifestResourceStream("BeamageInstaller.Guide.BeamPro_Installer_Guide.pdf"))
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                guide = copy.ToArray();
            }

            Assert.Equal(guide, File.ReadAllBytes(Path.Combine(InstallerFolder, "BeamPro_Installer_Guide.pdf")));
        }

        private void ShowForm()
        {
            form = new MainForm();
            form.Show();
            // Processes pending window messages so the form finishes showing before the test
            // clicks anything.
            Application.DoEvents();

            // Closes each message box the program shows, on the thread that shows it, and keeps its text
            System.Threading.Timer closer = new System.Threading.Timer(state =>
            {
                // Runs on a thread-pool thread every 200 ms, starting after 200 ms. It snapshots
                // the open forms other than the main one that already have a handle, with ToList
                // so that later closes don't alter the sequence being enumerated.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.IsHandleCreated).ToList())
                {
                    open.BeginInvoke((MethodInvoker)(() =>
                    {
                        // The form may have closed or been hidden between the snapshot and this
                        // callback, and such a form is skipped.
                        if (open.Visible)
                        {
                            // Reads the private field msgbox_text of the open form's type through
                            // reflection.
                            messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open));
                            open.Close();
                        }
                    }));
                }
            }, null, 200, 200);
            // Without this, the timer would keep firing after the test ends.
            form.Disposed += (sender, e) => closer.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches all nested controls. Single throws when no control or several controls
            // carry the name, so a renamed or duplicated control fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Register(string productCode, string displayName, string uninstallString)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Uninstall + @"\" + productCode))
            {
                key.SetValue("DisplayName", displayName);
                // The redistributables are registered without an uninstall string, and only
                // products that need one get it.
                if (uninstallString != null)
                {
                    key.SetValue("UninstallString", uninstallString);
                }

                // Writes the key out before the form reads the registry.
                key.Flush();
            }
        }

        private static List<string> InstalledProducts()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Uninstall))
            {
                // One entry for each product subkey; a subkey without a DisplayName contributes
                // null.
                return key.GetSubKeyNames().Select(name =>
                {
                    using (RegistryKey product = key.OpenSubKey(name))
                    {
                        return (string)product.GetValue("DisplayName");
                    }
                }).ToList();
            }
        }
    }
}
