/*
 * Runs a borderless Windows Forms installer that unpacks executables, driver files and a guide
 * embedded in its own assembly, runs them as child processes, and reports progress on a circular
 * bar and two labels. SetRalvalinInstaller fixes the branding fields at construction, and those
 * fields then steer every later path, name and registry search. The install buttons share state:
 * IsSoftwareInstalled fills infoSoftwareList and IsVersionUpdate reads it, lastValueProgBar lets
 * one progress loop resume where the last one stopped, and isDriverInstalled carries the driver
 * thread's result back to the Install All handler. Most long work runs on the UI thread and stays
 * visible through forced repaints; the driver install started by the software install handler runs
 * on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using CyUSB;
using BeamageInstaller;
using CameraInstaller;

namespace BeamageInstaller
{
    public class MainForm : Form
    {
        #region ATRIBUTOS Y FIELDS
        /// <summary>
        /// Window message and hit-test code that MainForm_MouseDown sends, so a press anywhere is
        /// handled as a press on the title bar and the borderless form can be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Both installer names below embed this text, and SetButtonName later reads it back out of
        /// them. The text after the first space is what installed registry entries are compared
        /// against.
        /// </summary>
        private static string version = "V1.08.08";
        /// <summary>
        /// The leading backslash lets these names be appended straight to a folder path; the rest
        /// of the file strips it with Substring(pcBeamage.IndexOf("P")), which is Substring(1)
        /// here.
        /// </summary>
        private readonly string pcBeamage = @"\PC-Beamage " + version + ".exe";
        private readonly string pcBeamPro = @"\PC-BeamPro " + version + ".exe";
        private string fileNameInstallerGuide;
        private string softwarePcBeamName;
        private string pathPcBeamage;
        private string shortNameSoftwareToSearch;
        private string softwareVersion;

        /// <summary>
        /// The first command-line argument, the path of this executable; StartInstaller takes its
        /// directory and appends a file name.
        /// </summary>
        private readonly string folderPath = Environment.GetCommandLineArgs()[0];
        /// <summary>
        /// Program folder for the default branding; SetGEOFolders creates it and
        /// ExtractInstallerGuidePDF writes the guide into it.
        /// </summary>
        private readonly string pathDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Gentec-EO\Beamage Installer";
        /// <summary>
        /// Name that SetButtonName parses to put a version under the firmware button caption.
        /// </summary>
        private readonly string cameraFirmware = @"\BeamageUpdater - V1.70.exe";
        /// <summary>
        /// Display-name fragments matched by substring against registry uninstall entries to decide
        /// whether the C++ runtime redistributable must be downloaded.
        /// </summary>
        private readonly string redisVS_2015_2022 = "Microsoft Visual C++ 2015-2022 Redistributable (x64)";
        private readonly string redisVS_2015_2022_x86 = "Microsoft Visual C++ 2015-2022 Redistributable (x86)";
        /// <summary>
        /// Per-user data folders that hold the installation-date and log CSV files for each
        /// branding.
        /// </summary>
        private readonly string localPathDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Gentec-EO";
        private readonly string localRalvalinPathDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Edmund Optics";
        private readonly string pathRalvalinDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Edmund Optics\BeamPro Installer";

        private readonly InstallPath driverPath = new InstallPath();
        /// <summary>
        /// Replaced in the Ralvalin branch of SetRalvalinInstaller.
        /// </summary>
        private string exeFile = @"\\PC-Beamage.exe";
        private string softwareProcessName = "PC-Beamage";
        /// <summary>
        /// Defaults only; SetRalvalinInstaller overwrites both before the folder setup runs, so the
        /// files are created under whichever branding is active.
        /// </summary>
        private string pathBeamInstallDate = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Gentec-EO\BeamageInstallationDate.csv";
        private string pathBeamLogFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Gentec-EO\InstallationLog.csv";

        /// <summary>
        /// Devices found through the CyUSB library for the CYUSB device constant;
        /// StartSoftwareAfterInstallation launches the installed program only when this list is not
        /// empty.
        /// </summary>
        private USBDeviceList usbDevices = new USBDeviceList(CyConst.DEVICES_CYUSB);
        private Utility utility = new Utility();
        /// <summary>
        /// Lines written to the installation-date CSV; Form1_Load fills them once.
        /// </summary>
        private List<string> infoFile = new List<string>();
        /// <summary>
        /// Scratch buffer that CreateOrEditLogFile clears and rebuilds on each call.
        /// </summary>
        private List<string> infoLog = new List<string>();
        /// <summary>
        /// Registry matches collected by IsSoftwareInstalled. Entries are added but never removed
        /// in this class, so IsVersionUpdate sees every match found since start-up, including ones
        /// recorded before an uninstall.
        /// </summary>
        private List<InformationSoftware> infoSoftwareList = new List<InformationSoftware>();

        /// <summary>
        /// Last value passed to UpdateProgressBar; progress loops start from it, so the bar keeps
        /// climbing across steps instead of jumping back.
        /// </summary>
        private int lastValueProgBar = 0;
        /// <summary>
        /// Background thread that runs the silent driver install; ButtonInstallPCBeam_Click starts
        /// it and ButtonInstallAll_Click joins it.
        /// </summary>
        private Thread hiloDrivers;
        /// <summary>
        /// Written by the driver thread and read after Join in ButtonInstallAll_Click. It stays
        /// false unless the driver installer exits with an accepted code.
        /// </summary>
        private bool isDriverInstalled = false;
        #endregion

        #region CONSTRUCTORES Y FUNCIONES WINDOWS FORMS
        public MainForm()
        {
            // Must come first, because the branding setup below writes to labels, buttons, the
            // logo and tool tips that exist only after this call.
            InitializeComponent();

            // IsRalvalinInstaller returns true, so the Ralvalin branding is applied. Through
            // SetButtonName this also sets softwareVersion, which IsVersionUpdate relies on.
            SetRalvalinInstaller(IsRalvalinInstaller());
            // From index 17 the firmware name reads " V1.70.exe", so the caption gets " V1.70".
            // The name contains no "PC", so softwareVersion is left alone.
            SetButtonName(buttonCameraFirmware, cameraFirmware, "Camera Firmware", 17);
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.I)
            {
                // Index 1 drops the leading backslash, and removing ".exe" leaves the display name
                // followed by its version.
                string pcBeamageName = softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "");
                lastValueProgBar = 0;
                SetLabel(labelSoftwareName, pcBeamageName, 316, 55);
                SetLabel(labelCurrentProcess, "Installing " + pcBeamageName, 266, 332);
                // Animates from 0 to 50 over about 1.5 s (51 steps of 30 ms) on the UI thread
                // before the installer is launched.
                for (int i = lastValueProgBar; i <= 50; i++)
                {
                    UpdateProgressBar(i);
                    Thread.Sleep(30);
                }
                // UpdateProgressBar has already stored 50; the value is set again so the following
                // steps start from the midpoint.
                lastValueProgBar = 50;
                ManualInstallationSoftware();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

            circularProgressBar.Value = 0;
            circularProgressBar.Maximum = 100;
            circularProgressBar.Text = "0%";
            // Records the current month and year as the first two lines of the installation-date
            // file, followed by two fixed values. Only CreateOrEditInstallationFile writes the
            // list out.
            DateTime date = DateTime.Today;
            infoFile.Add(date.Month.ToString());
            infoFile.Add(date.Year.ToString());
            infoFile.Add("6");
            infoFile.Add("1");
            // Clears the designer placeholder texts so nothing shows until an action starts.
            labelCurrentProcess.Text = "";
            labelSoftwareName.Text = "";
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // ReleaseCapture ends the mouse capture the control took on the press; the
                // title-bar message then hands the drag to the system's own window-move handling.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion

        #region FUNCIONES PARA INSTALACIÓN Y DESINSTALACIÓN
        /// <summary>
        /// Unpacks the three driver files for both x86 and x64 into a fresh temp folder with one
        /// subfolder per architecture, and returns that folder or null. Resources missing from the
        /// assembly are skipped silently. Null comes back only when the folder cannot be reset or
        /// no file at all was found, so a partial set still returns a path.
        /// </summary>
        private string ExtractDriversWithArchitecture()
        {
            // Fixed folder name under the user's temp path, reused on every run.
            string tempDir = Path.Combine(Path.GetTempPath(), "TaldelioEO_Drivers");
            
            try
            {
                // Deleting first keeps files from an earlier run out of the new set.
                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                    Thread.Sleep(100);
                }
                Directory.CreateDirectory(tempDir);
            }
            catch (Exception ex)
            {
                return null;
            }

            string[] driverFiles = { "cyusb3.inf", "cyusb3.cat", "CYUSB3.sys" };
            string[] architectures = { "x86", "x64" };
            Assembly assembly = Assembly.GetExecutingAssembly();
            int filesExtracted = 0;

            foreach (string arch in architectures)
            {
                string archDir = Path.Combine(tempDir, arch);
                Directory.CreateDirectory(archDir);

                foreach (string file in driverFiles)
                {
                    // Resource name: BeamageInstaller.Drivers.{arch}.{filename}
                    // Resources are embedded in the Drivers folder with architecture subfolders
                    string resourceName = $"BeamageInstaller.Drivers.{arch}.{file}";

                    try
                    {
                        // GetManifestResourceStream returns null for an unknown name, which is how
                        // a missing file is detected here.
                        using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                        {
                            if (stream != null)
                            {
                                string filePath = Path.Combine(archDir, file);
                                using (FileStream fileStream = File.Create(filePath))
                                {
                                    stream.CopyTo(fileStream);
                                }
                                filesExtracted++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }

            // If no driver files were extracted, return null
            if (filesExtracted == 0)
            {
                return null;
            }

            return tempDir;
        }

        /// <summary>
        /// Copies the installer that matches the OS bitness into targetFolder and returns its path,
        /// or null when the resource is absent or the write fails. It lands inside the temp driver
        /// folder, so deleting that folder later also removes it.
        /// </summary>
        private string ExtractDriverInstaller(string targetFolder)
        {
            // Select the appropriate installer based on system architecture
            string installerName = Environment.Is64BitOperatingSystem 
                ? "BeamDriversInstaller_x64.exe" 
                : "BeamDriversInstaller_x86.exe";
            
            string installerPath = Path.Combine(targetFolder, installerName);
            
            // Extract the installer from embedded resources
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string resourceName = $"BeamageInstaller.Drivers.{installerName}";
                
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        return null;
                    }
                    
                    using (FileStream fileStream = File.Create(installerPath))
                    {
                        stream.CopyTo(fileStream);
                    }
                }
                
                return installerPath;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the driver installer hidden, with an architecture flag and the .inf path, waits for
        /// it, and returns true for exit code 0 or 1. It returns false for missing files, any other
        /// exit code, or a failure to start. On 64-bit the arguments become 2 followed by the
        /// quoted path of x64\cyusb3.inf.
        /// </summary>
        private bool RunDriverInstaller(string installerPath, string infPath)
        {
            if (!File.Exists(installerPath))
            {
                return false;
            }

            if (!File.Exists(infPath))
            {
                return false;
            }

            try
            {
                // Architecture flag: 1 for x86, 2 for x64
                // Path needs quotes to handle spaces
                string archFlag = Environment.Is64BitOperatingSystem ? "2" : "1";
                string arguments = $"{archFlag} \"{infPath}\"";
                
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = installerPath;
                psi.Arguments = arguments;
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;

                using (Process process = Process.Start(psi))
                {
                    // Reading all output before WaitForExit keeps the child from blocking on a
                    // full redirected pipe; the text itself is not used.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // Exit 0 = success, Exit 1 = already installed
                    if (process.ExitCode == 0 || process.ExitCode == 1)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Handles extraction, the installer run and temp cleanup for the camera driver. With
        /// isOnClickButton false it touches no controls, which is what lets it run on hiloDrivers.
        /// An early failure ends the method quietly and leaves isDriverInstalled unchanged.
        /// </summary>
        private void InstallDriversFromEmbeddedResources(bool isOnClickButton)
        {
            try
            {
                if (isOnClickButton)
                {
                    SetLabel(labelCurrentProcess, "Extracting drivers...", 329, 332);
                }

                // Extract appropriate drivers based on architecture
                string tempDir = ExtractDriversWithArchitecture();
                if (string.IsNullOrEmpty(tempDir))
                {
                    return;
                }

                string extractedDriverInstaller = ExtractDriverInstaller(tempDir);
                if (string.IsNullOrEmpty(extractedDriverInstaller))
                {
                    return;
                }

                // Show progress
                if (isOnClickButton)
                {
                    SetLabel(labelCurrentProcess, "Installing camera driver...", 295, 332);
                    // Continues the bar from 25, where ProcessDriverCameraInstall stopped, to 100
                    // in 76 steps of 20 ms before the real install starts.
                    for (int i = 25; i <= 100; i++)
                    {
                        UpdateProgressBar(i);
                        Thread.Sleep(20);
                    }
                }

                // Run the driver installer with appropriate architecture
                string arch = Environment.Is64BitOperatingSystem ? "x64" : "x86";
                // Only the .inf for the running OS is passed, even though both architectures were
                // extracted.
                string infPath = Path.Combine(tempDir, arch, "cyusb3.inf");
                
                bool isSuccess = RunDriverInstaller(extractedDriverInstaller, infPath);
                isDriverInstalled = isSuccess;

                if (isOnClickButton && isSuccess)
                {
                    SetLabel(labelCurrentProcess, "Driver installed successfully!", 299, 332);
                }

                // Cleanup
                try
                {
                    // Waits two seconds before deleting the temp folder; a failed delete is
                    // ignored and leaves the files in the temp path.
                    Thread.Sleep(2000);
                    if (Directory.Exists(tempDir))
                    {
                        Directory.Delete(tempDir, true);
                    }
                }
                catch
                {
                    // Cleanup failed
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Selects the branding; it returns true, so every caller takes its Ralvalin side.
        /// </summary>
        private bool IsRalvalinInstaller()
        {
            return true;
        }

        /// <summary>
        /// Builds a two-line button caption from the part of fileName that starts at startIndex,
        /// adding "V" if absent and dropping ".exe". When fileName contains "PC", the same text
        /// with spaces removed becomes softwareVersion. For the software names, index 11 is the
        /// space before "V1.08.08.exe", giving " V1.08.08" on the button and "V1.08.08" as
        /// softwareVersion.
        /// </summary>
        private void SetButtonName(Button button, string fileName, string buttonName, int startIndex)
        {
            string subVersion = fileName.Substring(startIndex);
            if (!subVersion.Contains("V"))
            {
                subVersion = "V" + subVersion;
            }

            subVersion = subVersion.Replace(".exe", "");

            if (fileName.Contains("PC"))
            {
                softwareVersion = subVersion.Replace(" ", "");
            }

            button.Text = "    " + buttonName + "\n   " + subVersion;
        }

        /// <summary>
        /// Points every branding-dependent field at one of two products, sets the header texts,
        /// colours and logo, then creates the folders and empty CSV files. The path fields must be
        /// set before SetRalvalinFolders or SetGEOFolders runs, because those create files at the
        /// current values.
        /// </summary>
        private void SetRalvalinInstaller(bool isRalvalin)
        {
            if (isRalvalin)
            {
                softwarePcBeamName = pcBeamPro;
                fileNameInstallerGuide = @"\BeamPro_Installer_Guide.pdf";
                labelInstallerName.Text = "BeamPro Installer";
                shortNameSoftwareToSearch = "PC-BeamPro";
                exeFile = @"\\PC-BeamPro.exe";
                // Builds the program-files (x86) path of vendor folder, name-with-version folder
                // and executable; StartSoftwareAfterInstallation launches this path.
                pathPcBeamage = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Edmund Optics\" + softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "") + @"\PC-BeamPro.exe";
                pathBeamInstallDate = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Edmund Optics\BeamProInstallationDate.csv";
                pathBeamLogFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Edmund Optics\InstallationLog.csv";
                softwareProcessName = "PC-BeamPro";
                pictureLogo.Image = BeamageInstaller.Properties.Resources.logo_Ralvalin;
                SetRalvalinBackColors();
                SetRalvalinForeColors();
                SetEdmunToolTip();
                SetRalvalinFolders();
            }
            else
            {
                softwarePcBeamName = pcBeamage;
                fileNameInstallerGuide = @"\Beamage_Installer_Guide.pdf";
                labelInstallerName.Text = "Beamage Installer";
                shortNameSoftwareToSearch = "PC-Beamage";
                pathPcBeamage = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Gentec-EO\" + softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "") + @"\PC-Beamage.exe";
                SetGEOFolders();
            }

            // Index 11 is the space before the version in both installer names, so the caption
            // shows the version and softwareVersion is set for later comparison.
            SetButtonName(buttonPCBeamage, softwarePcBeamName, shortNameSoftwareToSearch, 11);
        }

        /// <summary>
        /// Creates the default branding's program and per-user folders, and empty date and log
        /// files, when missing; existing files are left untouched. Each File.Create stream is
        /// closed at once so the file is not held open.
        /// </summary>
        private void SetGEOFolders()
        {
            bool existInstallerDirectory = Directory.Exists(pathDirectory);
            bool existLocalDirectory = Directory.Exists(localPathDirectory);
            if (!existInstallerDirectory)
            {
                Directory.CreateDirectory(pathDirectory);
            }

            if (!existLocalDirectory)
            {
                Directory.CreateDirectory(localPathDirectory);
            }

            if (!File.Exists(pathBeamInstallDate))
            {
                File.Create(pathBeamInstallDate).Close();
            }

            if (!File.Exists(pathBeamLogFile))
            {
                File.Create(pathBeamLogFile).Close();
            }
        }

        /// <summary>
        /// Same work as SetGEOFolders for the Ralvalin folders; the CSV paths were already
        /// redirected by SetRalvalinInstaller.
        /// </summary>
        private void SetRalvalinFolders()
        {
            bool existLocalDirectory = Directory.Exists(localRalvalinPathDirectory);
            if (!Directory.Exists(pathRalvalinDirectory))
            {
                Directory.CreateDirectory(pathRalvalinDirectory);
            }

            if (!existLocalDirectory)
            {
                Directory.CreateDirectory(localRalvalinPathDirectory);
            }

            if (!File.Exists(pathBeamInstallDate))
            {
                File.Create(pathBeamInstallDate).Close();
            }

            if (!File.Exists(pathBeamLogFile))
            {
                File.Create(pathBeamLogFile).Close();
            }
        }

        /// <summary>
        /// Replaces the designer tool tips with the wording for the Ralvalin product.
        /// </summary>
        private void SetEdmunToolTip()
        {
            toolTip.SetToolTip(buttonInstallAll, "Install the \"PC-BeamPro\" software.\nInstall drivers for the BeamPro camera");
            toolTip.SetToolTip(buttonPCBeamage, "Install PC-BeamPro software");
            toolTip.SetToolTip(buttonCameraDriver, "Install drivers for the BeamPro camera");
            toolTip.SetToolTip(buttonCameraFirmware, "Install the last firmware version for the BeamPro Camera");
            toolTip.SetToolTip(buttonHelp, "BeamPro Installer Guide");
        }

        /// <summary>
        /// White text on the buttons to suit the black button panel set by SetRalvalinBackColors.
        /// </summary>
        private void SetRalvalinForeColors()
        {
            buttonCameraDriver.ForeColor = Color.FromArgb(255, 255, 255);
            buttonInstallAll.ForeColor = Color.FromArgb(255, 255, 255);
            buttonPCBeamage.ForeColor = Color.FromArgb(255, 255, 255);
            buttonPCBeamage.ForeColor = Color.FromArgb(255, 255, 255);
            buttonCameraDriver.ForeColor = Color.FromArgb(255, 255, 255);
            buttonCameraFirmware.ForeColor = Color.FromArgb(255, 255, 255);
            buttonHelp.ForeColor = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// The header colour is repeated on btnClose and btnMinimized because they dock inside the
        /// header and would otherwise keep the designer colour.
        /// </summary>
        private void SetRalvalinBackColors()
        {
            HeadPanel.BackColor = Color.FromArgb(255, 197, 41);
            btnClose.BackColor = Color.FromArgb(255, 197, 41);
            btnMinimized.BackColor = Color.FromArgb(255, 197, 41);
            panelButtons.BackColor = Color.FromArgb(0, 0, 0);
            buttonInstallAll.BackColor = Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Moves the label to a fixed position chosen per message and repaints the whole form at
        /// once, so text changes show even while the UI thread is busy sleeping in progress loops.
        /// </summary>
        private void SetLabel(Label label, string infoLabel, int x, int y)
        {
            label.Location = new Point(x, y);
            label.Text = infoLabel;
            this.Refresh();
        }

        /// <summary>
        /// Silently uninstalls an MSI product by its product code: MsiExec /x with /Qn runs without
        /// UI, and a helper thread tries to close msiexec windows while this thread waits for the
        /// exit.
        /// </summary>
        private void UninstallSoftwareByID(string id)
        {
            Thread hilo = new Thread(new ThreadStart(CheckUninstallError));
            Process proc = new Process();
            string command = id;
            proc.StartInfo.FileName = "MsiExec.exe";
            proc.StartInfo.Arguments = " /x " + command + " /Qn";
            proc.EnableRaisingEvents = true;
            proc.Start();
            hilo.Start();
            proc.WaitForExit();
        }

        /// <summary>
        /// Walks the process list once and sends a close request to the main window of each process
        /// whose name contains "msiexec". The match is case-sensitive and the scan does not repeat,
        /// so a window that appears later is not handled.
        /// </summary>
        private void CheckUninstallError()
        {
            foreach (Process p in Process.GetProcesses())
            {
                if (p.ProcessName.Contains("msiexec"))
                {
                    Thread.Sleep(15);
                    p.CloseMainWindow();
                }
            }
        }

        /// <summary>
        /// Matches on main window title, not process name, so a process without a visible window is
        /// never found, and any title that merely contains the text counts.
        /// </summary>
        public bool IsProcessOpen(string name)
        {
            foreach (Process p in Process.GetProcesses())
            {
                if (p.MainWindowTitle.Contains(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the HKLM uninstall key, in the registry view of this process's bitness, and
        /// returns true if any subkey's DisplayName contains softwareName; each match is also
        /// recorded in infoSoftwareList. Synchronized locks the form instance, since the driver
        /// thread and the UI thread can both run registry checks and append to the shared list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool IsSoftwareInstalled(string softwareName)
        {
            bool isInstalled = false;
            // Declared once outside the loop, so a second matching key starts from the values of
            // the first and only overwrites what it parses.
            InformationSoftware info = new InformationSoftware();
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                foreach (string keyName in key.GetSubKeyNames())
                {
                    using (RegistryKey subkey = key.OpenSubKey(keyName))
                    {
                        // Substring match, so any entry whose name contains the search text
                        // counts, not only an exact name.
                        if (subkey.GetValue("DisplayName") != null && subkey.GetValue("DisplayName").ToString().Contains(softwareName))
                        {
                            isInstalled = true;
                            string uninstallCommand = (string)subkey.GetValue("UninstallString");
                            try
                            {
                                info.Name = softwareName;
                                // Product code from the first "{" of the uninstall string, so
                                // "MsiExec.exe /X{code}" gives "{code}".
                                info.Id = uninstallCommand.Substring(uninstallCommand.IndexOf("{"));
                                // Version is DisplayName from its first space with all spaces
                                // removed: "Name V1.08.08" gives "V1.08.08", the same form as
                                // softwareVersion.
                                info.Version = subkey.GetValue("DisplayName").ToString().Substring(subkey.GetValue("DisplayName").ToString().IndexOf(" ")).Replace(" ", "");
                            }
                            catch (Exception ex)
                            {
                                // Reached when the uninstall string is null or has no "{", or the
                                // display name has no space. Fields already filled keep their
                                // values and the rest get placeholders.
                                if (info.Name == null)
                                {
                                    info.Name = softwareName;
                                }

                                if (info.Id == null)
                                {
                                    info.Id = "NO ID";
                                }

                                if (info.Version == null)
                                {
                                    info.Version = "NO VERSION";
                                }
                            }

                            // The struct compares by field values, so an identical name, id and
                            // version triple is added only once.
                            if (!infoSoftwareList.Contains(info))
                            {
                                infoSoftwareList.Add(info);
                            }
                        }
                    }
                }
            }

            return isInstalled;
        }

        #endregion

        #region FUNCIONES EXTRA
        /// <summary>
        /// Name, product code and version of one registry match. It is a value type, so each Add
        /// stores a copy.
        /// </summary>
        private struct InformationSoftware
        {
            public string Name { get; set; }
            public string Id { get; set; }
            public string Version { get; set; }
        }

        /// <summary>
        /// Sets the bar value and its text, and stores the value in lastValueProgBar so the next
        /// loop resumes from it; Refresh forces a repaint while the UI thread is blocked. Values
        /// are expected within the 0 to 100 range set in Form1_Load.
        /// </summary>
        private void UpdateProgressBar(int value)
        {
            circularProgressBar.Value = value;
            circularProgressBar.Update();
            circularProgressBar.Text = string.Format("{0}%", circularProgressBar.Value);
            lastValueProgBar = value;
            this.Refresh();
        }

        /// <summary>
        /// Returns true when a small HTTP request opens successfully, and false on any exception,
        /// such as a name lookup or connection failure; no response content is read.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                using (client.OpenRead("http://google.com/generate_204"))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finishes a software install. It makes sure the x86 C++ runtime is present, downloading
        /// and running it from the Desktop when online, then fills the bar to 100, shows the done
        /// texts and launches the installed program if a camera device is listed. When offline only
        /// an error is shown, and the remaining steps still run.
        /// </summary>
        private void StartSoftwareAfterInstallation()
        {
            string url = "https://downloads.example/dwl/software/Beamage_Installer/Redistributable/VC_redist.x86.exe";
            string destinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "VC_redist.x86.exe");
            string textDoc = "BEAMAGE, in the User Manual (Appendix D - download link),";
            string msg = "This installation needs the Microsoft Visual C++ Redistributable for (x86) installed on the PC. Please install it before continuing.\n" +
                    "The installation file can be found on the USB drive included with your {0} or by connecting your PC to the Internet and try again.";
            // The default text names the default branding's manual; the Ralvalin check below swaps
            // in its own product word.
            string message = string.Format(msg, textDoc);
            if (!IsSoftwareInstalled(redisVS_2015_2022_x86))
            {
                if (!CheckForInternetConnection())
                {
                    if (IsRalvalinInstaller())
                    {
                        message = string.Format(msg, "BEAMPRO");
                    }

                    MessageBox.Show(message, "Installation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // A failed download is not reported here; the run simply goes on to the
                    // completion step.
                    if (DownloadFile(url, destinationPath))
                    {
                        // Waiting for the redistributable installer to exit lets its file be
                        // deleted right afterwards.
                        using (Process process = Process.Start(destinationPath))
                        {
                            process.WaitForExit();
                        }

                        File.Delete(destinationPath);
                    }
                }
            }

            // Resumes from lastValueProgBar, so after a step that reached 50 this takes about 1.5
            // s.
            for (int i = lastValueProgBar; i <= 100; i++)
            {
                UpdateProgressBar(i);
                Thread.Sleep(30);
            }

            SetLabel(labelSoftwareName, "Done!", 372, 55);
            SetLabel(labelCurrentProcess, (softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "")) + " has been installed!", 221, 332);
            // Any failure to launch, such as no executable at pathPcBeamage, is swallowed, so the
            // done texts above remain.
            try
            {
                // El codigo trata de arrancar el programa cuandor reconoce que esta conectada la camara
                if (usbDevices.Count > 0)
                {
                    // Process start
                    Process.Start(pathPcBeamage);
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region FUNCIONES DE LOS BOTONES INSTALACIÓN
        /// <summary>
        /// The hover and leave handlers swap the text between white and the designer blue only when
        /// IsRalvalinInstaller is false; under the Ralvalin branding the white set by
        /// SetRalvalinForeColors stays as is.
        /// </summary>
        private void ButtonInstallAll_MouseHover(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonInstallAll.ForeColor = Color.White;
            }
        }

        private void ButtonInstallAll_MouseLeave(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonInstallAll.ForeColor = Color.FromArgb(2, 174, 237);
            }
        }

        private void ButtonPCBeamage_MouseHover(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonPCBeamage.ForeColor = Color.White;
            }
        }

        private void ButtonPCBeamage_MouseLeave(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonPCBeamage.ForeColor = Color.FromArgb(2, 174, 237);
            }
        }

        private void ButtonCameraDriver_MouseHover(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonCameraDriver.ForeColor = Color.White;
            }
        }

        private void ButtonCameraDriver_MouseLeave(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonCameraDriver.ForeColor = Color.FromArgb(2, 174, 237);
            }
        }

        private void ButtonCameraFirmware_MouseHover(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonCameraFirmware.ForeColor = Color.White;
            }
        }

        private void ButtonCameraFirmware_MouseLeave(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonCameraFirmware.ForeColor = Color.FromArgb(2, 174, 237);
            }
        }

        private void ButtonHelp_MouseHover(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonHelp.ForeColor = Color.White;
            }
        }

        private void ButtonHelp_MouseLeave(object sender, EventArgs e)
        {
            if (!this.IsRalvalinInstaller())
            {
                this.buttonHelp.ForeColor = Color.FromArgb(2, 174, 237);
            }
        }

        /// <summary>
        /// Overwrites the date CSV with the lines in infoFile. Write errors on an existing file are
        /// ignored, but in the create branch they reach the caller.
        /// </summary>
        private void CreateOrEditInstallationFile()
        {
            // Si existe se modificará
            if (File.Exists(pathBeamInstallDate))
            {
                try
                {
                    File.WriteAllLines(pathBeamInstallDate, infoFile);
                }
                catch (Exception ex)
                {
                }
            }
            else // Si no existe se creará
            {
                File.Create(pathBeamInstallDate).Close();
                File.WriteAllLines(pathBeamInstallDate, infoFile);
            }
        }

        /// <summary>
        /// Rewrites the log CSV with three lines (software, version, ID) per entry in
        /// infoSoftwareList, or an empty file when the list is empty. Both branches write the same
        /// content; the second only creates the file first. All write errors are ignored.
        /// </summary>
        private void CreateOrEditLogFile()
        {
            infoLog.Clear();
            // Si existe se modificará
            if (File.Exists(pathBeamLogFile))
            {
                try
                {
                    if (infoSoftwareList.Count > 0)
                    {
                        foreach (InformationSoftware info in infoSoftwareList)
                        {
                            infoLog.Add(string.Format("Software: {0}", info.Name));
                            infoLog.Add(string.Format("Version: {0}", info.Version));
                            infoLog.Add(string.Format("ID: {0}", info.Id));
                        }
                    }

                    File.WriteAllLines(pathBeamLogFile, infoLog);
                }
                catch (Exception ex)
                {
                }
            }
            else // Si no existe se creará
            {
                File.Create(pathBeamLogFile).Close();
                try
                {
                    if (infoSoftwareList.Count > 0)
                    {
                        foreach (InformationSoftware info in infoSoftwareList)
                        {
                            infoLog.Add(string.Format("Software: {0}", info.Name));
                            infoLog.Add(string.Format("Version: {0}", info.Version));
                            infoLog.Add(string.Format("ID: {0}", info.Id));
                        }
                    }

                    File.WriteAllLines(pathBeamLogFile, infoLog);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Fallback route that extracts the installer and runs it with its normal UI. The result is
        /// accepted only if the registry shows the product and a recorded version equals
        /// softwareVersion; otherwise the bar is reset and an error is shown. The date file is
        /// written in both cases, and the extracted installer is deleted afterwards.
        /// </summary>
        private void ManualInstallationSoftware()
        {
            // Extract installer from embedded resource
            string installerPath = ExtractPCBeamageInstaller();
            
            if (string.IsNullOrEmpty(installerPath))
            {
                MessageBox.Show("Failed to extract installer. Please contact support.", "Installation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // Blocks the UI thread until the user closes the installer's own window.
            using (Process process = Process.Start(installerPath))
            {
                process.WaitForExit();
            }

            if (IsSoftwareInstalled(shortNameSoftwareToSearch) && IsVersionUpdate())
            {
                StartSoftwareAfterInstallation();
                CreateOrEditInstallationFile();
            }
            else
            {
                MessageBox.Show(string.Format("We cannot install the new version of {0}. Please contact customer support at service@support.example.", softwareProcessName), "Installation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateProgressBar(0);
                SetLabel(labelCurrentProcess, "Process aborted!", 334, 332);
                CreateOrEditInstallationFile();
            }

            // Clean up extracted installer
            try
            {
                if (File.Exists(installerPath))
                {
                    File.Delete(installerPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Driver route used by the Drivers button and, with isOnClickButton false, by hiloDrivers.
        /// It checks for the C++ runtime matching the OS bitness, downloads and runs it when
        /// online, and aborts with a message when offline; then it installs the embedded driver.
        /// isDriverInstalled is reset first, so a success from an earlier run cannot be read as
        /// current.
        /// </summary>
        private void ProcessDriverCameraInstall(bool isOnClickButton)
        {
            isDriverInstalled = false;
            if (isOnClickButton)
            {
                UpdateProgressBar(0);
                SetLabel(labelSoftwareName, "Camera Drivers", 342, 55);
                SetLabel(labelCurrentProcess, "Installing Drivers...", 329, 332);
                // 0 to 25 in 26 steps of 30 ms; InstallDriversFromEmbeddedResources continues from
                // 25.
                for (int i = 0; i <= 25; i++)
                {
                    UpdateProgressBar(i);
                    Thread.Sleep(30);
                }
            }

            // Determine architecture-specific VC_redist URL
            string architecture = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            string url = $"https://downloads.example/dwl/software/Beamage_Installer/Redistributable/VC_redist.{architecture}.exe";
            string destinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), $"VC_redist.{architecture}.exe");
            string textDoc = "BEAMAGE, in the User Manual (Appendix D - download link),";
            string msg = "This installation needs the Microsoft Visual C++ Redistributable for ({0}) installed on the PC. Please install it before continuing.\n" +
                    "The installation file can be found on the USB drive included with your {1} or by connecting your PC to the Internet and try again.";
            string message = string.Format(msg, architecture, textDoc);
            
            // On 64-bit only the x64 redistributable is looked for, and on 32-bit only the x86
            // one, matching the download chosen above.
            bool needsVCRedist = Environment.Is64BitOperatingSystem 
                ? !IsSoftwareInstalled(redisVS_2015_2022) 
                : !IsSoftwareInstalled(redisVS_2015_2022_x86);

            if (needsVCRedist)
            {
                if (!CheckForInternetConnection())
                {
                    if (IsRalvalinInstaller())
                    {
                        message = string.Format(msg, architecture, "BEAMPRO");
                    }

                    MessageBox.Show(message, "Installation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (isOnClickButton)
                    {
                        SetLabel(labelSoftwareName, "", 342, 55);
                        SetLabel(labelCurrentProcess, "", 329, 332);
                        UpdateProgressBar(0);
                    }
                    // Returning here leaves isDriverInstalled false, so Install All does not show
                    // its combined success text.
                    return;
                }
                else
                {
                    // If the download fails, the driver install still proceeds.
                    if (DownloadFile(url, destinationPath))
                    {
                        using (Process process = Process.Start(destinationPath))
                        {
                            process.WaitForExit();
                        }

                        File.Delete(destinationPath);
                    }
                }
            }

            try
            {
                InstallDriversFromEmbeddedResources(isOnClickButton);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Downloads url to destinationPath, replacing any existing file, and returns whether it
        /// finished without an exception; the console lines are the only error report.
        /// </summary>
        private bool DownloadFile(string url, string destinationPath)
        {
            bool downloadSuccess = false;

            using (WebClient webClient = new WebClient())
            {
                try
                {
                    webClient.DownloadFile(url, destinationPath);
                    downloadSuccess = true;
                    Console.WriteLine("File downloaded successfully.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error downloading file: " + ex.Message);
                    downloadSuccess = false;
                }
            }

            return downloadSuccess;
        }

        /// <summary>
        /// Returns true when any collected registry entry carries exactly softwareVersion, such as
        /// "V1.08.08"; the comparison is case-sensitive and ordinal, and an empty list gives false.
        /// It is locked like IsSoftwareInstalled because both use infoSoftwareList.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool IsVersionUpdate()
        {
            if (infoSoftwareList.Count > 0)
            {
                foreach (InformationSoftware info in infoSoftwareList)
                {
                    if (info.Version == softwareVersion)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region EVENTOS DE LOS BOTONES INSTALACIÓN
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ButtonMinimized_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Runs the software install synchronously, then waits for the driver thread it started.
        /// The combined message appears only when the software is present, its version matches and
        /// the driver succeeded; otherwise the last message from the software step stays.
        /// hiloDrivers is started before the software step can return, so Join always has a thread.
        /// </summary>
        private void ButtonInstallAll_Click(object sender, EventArgs e)
        {
            ButtonInstallPCBeam_Click(sender, e);
            hiloDrivers.Join();
            if (IsSoftwareInstalled(shortNameSoftwareToSearch) && IsVersionUpdate() && isDriverInstalled)
            {
                SetLabel(labelSoftwareName, "Done!", 372, 55);
                SetLabel(labelCurrentProcess, (softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "")) + " and Camera Drivers\nhave been installed!", 221, 335);
            }
        }

        /// <summary>
        /// Starts the silent driver install on hiloDrivers, then installs the software on the UI
        /// thread: an existing copy is uninstalled first, then the embedded installer runs with
        /// /quiet. ManualInstallationSoftware takes over when the product is still present after
        /// the uninstall or absent after the quiet run. Success on the quiet route checks only
        /// presence, not the version.
        /// </summary>
        private void ButtonInstallPCBeam_Click(object sender, EventArgs e)
        {
            // Clearing va
            lastValueProgBar = 0;
            UpdateProgressBar(0);

            // Passing false keeps the worker from touching controls, which belong to the UI
            // thread.
            hiloDrivers = new Thread(new ThreadStart(() => ProcessDriverCameraInstall(false)));
            hiloDrivers.Start();
            SetLabel(labelSoftwareName, (softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "")), 316, 55);
            SetLabel(labelCurrentProcess, "Please wait...", 349, 332);

            // Extract installer from embedded resource
            string installerPath = ExtractPCBeamageInstaller();
            
            // On an extraction failure the driver thread keeps running on its own.
            if (string.IsNullOrEmpty(installerPath))
            {
                MessageBox.Show("Failed to extract installer. Please contact support.", "Installation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateProgressBar(0);
                return;
            }

            if (IsSoftwareInstalled(shortNameSoftwareToSearch))
            {

                // PCBeamage
                SetLabel(labelCurrentProcess, "Please wait...", 349, 332);
                SetLabel(labelCurrentProcess, "Uninstalling the previous version", 266, 332);
                // Moves the bar to about 35 while scanning and leaves lastValueProgBar there, so
                // the loop below climbs on to 50.
                UnistallSoftware(shortNameSoftwareToSearch);
                for (int i = lastValueProgBar; i <= 50; i++)
                {
                    UpdateProgressBar(i);
                    Thread.Sleep(30);
                }

                // Checking again confirms every matching entry is gone before the fresh install.
                if (!IsSoftwareInstalled(shortNameSoftwareToSearch))
                {
                    SetLabel(labelCurrentProcess, "Installing " + (softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "")), 266, 332);
                    // Execute quiet installation silently
                    StartQuietInstallFromEmbedded(installerPath);
                    // Check if installation succeeded
                    if (IsSoftwareInstalled(shortNameSoftwareToSearch))
                    {
                        StartSoftwareAfterInstallation();
                        CreateOrEditInstallationFile();
                    }
                    else
                    {
                        ManualInstallationSoftware();
                    }
                }
                else
                {
                    ManualInstallationSoftware();
                }
            }
            else
            {
                SetLabel(labelCurrentProcess, "Installing " + (softwarePcBeamName.Substring(pcBeamage.IndexOf("P")).Replace(".exe", "")), 266, 332);
                // Same 50% animation as the uninstall route, started from the reset value 0.
                for (int i = lastValueProgBar; i <= 50; i++)
                {
                    UpdateProgressBar(i);
                    Thread.Sleep(30);
                }

                StartQuietInstallFromEmbedded(installerPath);
                // Check if installation succeeded
                if (IsSoftwareInstalled(shortNameSoftwareToSearch))
                {
                    StartSoftwareAfterInstallation();
                    CreateOrEditInstallationFile();
                }
                else
                {
                    ManualInstallationSoftware();
                }
            }

            // Clean up extracted installer
            try
            {
                if (File.Exists(installerPath))
                {
                    File.Delete(installerPath);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the driver route with UI feedback on the UI thread, so the window does not respond
        /// to input until it ends.
        /// </summary>
        private void ButtonInstallCameraDriver_Click(object sender, EventArgs e)
        {
            ProcessDriverCameraInstall(true);
        }

        /// <summary>
        /// Copies the firmware updater from the first resource name that exists into a temp folder
        /// and returns its path, or null when no name matches or any step fails. The folder is
        /// reused across runs and the file is overwritten.
        /// </summary>
        private string ExtractFirmwareUpdater()
        {
            string tempDir = Path.Combine(Path.GetTempPath(), "TaldelioEO_Firmware");
            
            try
            {
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            
            // Try multiple possible resource name formats
            string assemblyName = "BeamageUpdater_V1.70.exe";
            string[] possibleResourceNames = new string[]
            {
                "BeamageInstaller.Software." + assemblyName,
                "BeamageInstaller.Software.BeamageUpdater.exe"
            };

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = null;
                
                // Try to find the resource with different name formats
                foreach (string resourceName in possibleResourceNames)
                {
                    stream = assembly.GetManifestResourceStream(resourceName);
                    if (stream != null)
                    {
                        break;
                    }
                }
                
                // Neither name exists in the assembly.
                if (stream == null)
                {
                    return null;
                }
                
                string filePath = Path.Combine(tempDir, assemblyName);
                using (FileStream fileStream = File.Create(filePath))
                {
                    stream.CopyTo(fileStream);
                }
                
                stream.Dispose();
                
                return filePath;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Extracts the updater, animates the bar to 100 over about 3 s, shows the done texts, then
        /// runs the updater and waits for it before deleting the copy. The done texts appear before
        /// the updater itself runs; a start failure is reported in a message box.
        /// </summary>
        private void ButtonInstallCameraFirmware_Click(object sender, EventArgs e)
        {
            string textCameraFirmware = "Camera Firmware V1.70";
            
            SetLabel(labelSoftwareName, textCameraFirmware, 308, 55);
            SetLabel(labelCurrentProcess, "Extracting Camera Firmware...", 260, 332);
            
            string updaterPath = ExtractFirmwareUpdater();
            
            if (string.IsNullOrEmpty(updaterPath))
            {
                MessageBox.Show("Failed to extract firmware updater. Please contact support.", "Extraction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetLabel(labelSoftwareName, "Error!", 372, 55);
                SetLabel(labelCurrentProcess, "Failed to extract firmware", 260, 332);
                return;
            }
            
            for (int i = 0; i <= 100; i++)
            {
                UpdateProgressBar(i);
                Thread.Sleep(30);
            }

            SetLabel(labelSoftwareName, "Done!", 372, 55);
            SetLabel(labelCurrentProcess, textCameraFirmware, 308, 332);
            
            try
            {
                using (Process process = Process.Start(updaterPath))
                {
                    process.WaitForExit();
                }
                
                try
                {
                    if (File.Exists(updaterPath))
                    {
                        File.Delete(updaterPath);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to start firmware updater:\n" + ex.Message, "Launch Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the guide for the active branding into its program folder, creating the folder if
        /// needed, and returns the path or null. The file is rewritten on every call.
        /// </summary>
        private string ExtractInstallerGuidePDF()
        {
            string guideFileName = IsRalvalinInstaller() ? "BeamPro_Installer_Guide.pdf" : "Beamage_Installer_Guide.pdf";
            string targetDirectory = IsRalvalinInstaller() ? pathRalvalinDirectory : pathDirectory;
            string filePath = Path.Combine(targetDirectory, guideFileName);
            
            try
            {
                if (!Directory.Exists(targetDirectory))
                {
                    Directory.CreateDirectory(targetDirectory);
                }
                
                string resourceName = $"BeamageInstaller.Guide.{guideFileName}";
                
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        return null;
                    }
                    
                    using (FileStream fileStream = File.Create(filePath))
                    {
                        stream.CopyTo(fileStream);
                    }
                }
                
                return filePath;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the extracted guide through the shell, which picks the program registered for .pdf
        /// files; extraction or open failures show a message box.
        /// </summary>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            string pdfPath = ExtractInstallerGuidePDF();
            
            if (string.IsNullOrEmpty(pdfPath))
            {
                MessageBox.Show("Failed to extract installer guide. Please contact support.", "Help Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            try
            {
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = pdfPath;
                processInfo.UseShellExecute = true;
                
                Process process = Process.Start(processInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to open installer guide:\n" + ex.Message, "Help Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tries the branding's resource name and then three fallbacks in order, and copies the
        /// first one found into a shared temp folder under the branding's file name. Returns null
        /// if none exists or the write fails.
        /// </summary>
        private string ExtractPCBeamageInstaller()
        {
            string tempDir = Path.Combine(Path.GetTempPath(), "TaldelioEO_Installers_Temp");

            try
            {
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            string installerFileName = IsRalvalinInstaller() ? "PC-BeamPro.exe" : "PC-Beamage.exe";
            string resourceName = $"BeamageInstaller.Software.{installerFileName}";
            string[] possibleResourceNames = new string[]
            {
                resourceName,
                $"BeamageInstaller.Software.PC_Beamage.exe",
                $"BeamageInstaller.Software.PC_BeamPro.exe",
                $"BeamageInstaller.{installerFileName}"
            };

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = null;

                foreach (string name in possibleResourceNames)
                {
                    stream = assembly.GetManifestResourceStream(name);
                    if (stream != null)
                    {
                        break;
                    }
                }

                if (stream == null)
                {
                    return null;
                }

                string filePath = Path.Combine(tempDir, installerFileName);
                using (FileStream fileStream = File.Create(filePath))
                {
                    stream.CopyTo(fileStream);
                }

                stream.Dispose();

                return filePath;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the installer with /quiet and a hidden window and blocks until it exits. It returns
        /// the exited process, or null if the file is missing or the start fails; callers ignore
        /// the result and check the registry instead.
        /// </summary>
        private Process StartQuietInstallFromEmbedded(string installerPath)
        {
            if (string.IsNullOrEmpty(installerPath) || !File.Exists(installerPath))
            {
                return null;
            }

            try
            {
                Process process = new Process();
                process.StartInfo.FileName = installerPath;
                process.StartInfo.Arguments = "/quiet";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                
                process.Start();
                process.WaitForExit();
                return process;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region PRINTS COMPUTADORAS
        /// <summary>
        /// Diagnostic helpers that print process names and the HKLM uninstall display names to the
        /// console.
        /// </summary>
        private void ShowActiveProcess()
        {
            foreach (Process process in Process.GetProcesses())
            {
                Console.WriteLine(process.ProcessName);
            }
        }

        private void ShowIstalledSoftware()
        {
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                foreach (string keyName in key.GetSubKeyNames())
                {
                    using (RegistryKey subkey = key.OpenSubKey(keyName))
                    {
                        Console.WriteLine(subkey.GetValue("DisplayName"));
                    }
                }
            }
        }

        private void ShowMainTitle()
        {
            foreach (Process process in Process.GetProcesses())
            {
            }
        }
        #endregion

        #region PROCESOS
        /// <summary>
        /// Launches a file from this executable's folder, then blocks until a window whose title
        /// contains processName appears and later disappears.
        /// </summary>
        private void StartInstallationProcess(string installerName, string processName)
        {
            StartInstaller(installerName);
            WaitForProcessStart(processName);
            WaitForProcessEnd(processName);
        }

        /// <summary>
        /// Polls every 250 ms with no limit, so a title that never appears blocks forever.
        /// </summary>
        private void WaitForProcessStart(string process)
        {
            while (!IsProcessOpen(process))
            {
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Calls IsProcessOpen repeatedly with no pause until no matching title remains.
        /// </summary>
        private void WaitForProcessEnd(string process)
        {
            bool closed = true;
            while (closed)
            {
                if (!IsProcessOpen(process))
                {
                    closed = false;
                }
            }
        }

        /// <summary>
        /// fileName must start with a backslash, like the name constants, since it is appended to
        /// the directory without a separator. A failed start only shows a message box.
        /// </summary>
        private void StartInstaller(string fileName)
        {
            try
            {
                // Process start
                Process.Start(Path.GetDirectoryName(folderPath) + fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The process start is invalid", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uninstalls every uninstall entry whose DisplayName contains softwareName, moving the bar
        /// as it scans. With 200 registry keys the counter starts at 25, so the first key shows
        /// round(26/200×30)+1 = 5 and the last round(225/200×30)+1 = 35. The final value is kept in
        /// lastValueProgBar for the caller's next loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void UnistallSoftware(string softwareName)
        {
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            SetLabel(labelCurrentProcess, "Please wait...", 349, 332);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                int indexProgressBar = 25;
                int totalRegistryKeys = key.GetSubKeyNames().Length;
                foreach (string keyName in key.GetSubKeyNames())
                {
                    using (RegistryKey subkey = key.OpenSubKey(keyName))
                    {
                        indexProgressBar++;
                        UpdateProgressBar(Convert.ToInt32(((double)indexProgressBar / (double)totalRegistryKeys) * 30) + 1);
                        if (subkey.GetValue("DisplayName") != null && subkey.GetValue("DisplayName").ToString().Contains(softwareName))
                        {
                            UninstallProcess((string)subkey.GetValue("UninstallString"));
                        }
                    }
                }
                // Same formula with the final counter, so it equals the last value shown.
                lastValueProgBar = Convert.ToInt32(((double)indexProgressBar / (double)totalRegistryKeys) * 30) + 1;
            }
        }

        /// <summary>
        /// Handles only MSI uninstall strings: the product code from the first "{" goes to MsiExec
        /// /x with /Qn, and other uninstallers are skipped. The close-window helper thread starts
        /// only after msiexec is running, so its single scan can find the process.
        /// </summary>
        private void UninstallProcess(string uninstallCommand)
        {
            Thread hilo = new Thread(new ThreadStart(CheckUninstallError));
            if (uninstallCommand.Contains("MsiExec.exe /"))
            {
                Process proc = new Process();
                string command = uninstallCommand.Substring(uninstallCommand.IndexOf("{"));
                proc.StartInfo.FileName = "MsiExec.exe";
                proc.StartInfo.Arguments = " /x " + command + " /Qn";
                proc.EnableRaisingEvents = true;
                proc.Start();
                hilo.Start();
                SetLabel(labelCurrentProcess, "Uninstalling the previous version", 266, 332);
                proc.WaitForExit();
            }
        }
        #endregion



        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer components such as the tool tip; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel HeadPanel;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonInstallAll;
        private System.Windows.Forms.Button buttonCameraDriver;
        private System.Windows.Forms.Button buttonPCBeamage;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCameraFirmware;
        private System.Windows.Forms.Label labelCurrentProcess;
        private System.Windows.Forms.Label labelInstallerName;
        private System.Windows.Forms.Label labelSoftwareName;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureLogo;
        /// <summary>
        /// Custom progress control; Form1_Load resets its designer value and range at start-up.
        /// </summary>
        private CircularProgressBar circularProgressBar;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMinimized;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.HeadPanel = new System.Windows.Forms.Panel();
            this.btnMinimized = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelInstallerName = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonCameraFirmware = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonCameraDriver = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonPCBeamage = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonInstallAll = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCurrentProcess = new System.Windows.Forms.Label();
            this.labelSoftwareName = new System.Windows.Forms.Label();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.circularProgressBar = new BeamageInstaller.CircularProgressBar();
            this.HeadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(220)))));
            this.HeadPanel.Controls.Add(this.btnMinimized);
            this.HeadPanel.Controls.Add(this.btnClose);
            this.HeadPanel.Controls.Add(this.pictureBox2);
            this.HeadPanel.Controls.Add(this.labelInstallerName);
            this.HeadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeadPanel.Location = new System.Drawing.Point(0, 0);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(612, 37);
            this.HeadPanel.TabIndex = 0;
            this.HeadPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // btnMinimized
            // 
            this.btnMinimized.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(220)))));
            this.btnMinimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimized.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMinimized.FlatAppearance.BorderSize = 0;
            this.btnMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinimized.Image = ((System.Drawing.Image)(resources.GetObject("btnMinimized.Image")));
            this.btnMinimized.Location = new System.Drawing.Point(556, 0);
            this.btnMinimized.Name = "btnMinimized";
            this.btnMinimized.Size = new System.Drawing.Size(28, 37);
            this.btnMinimized.TabIndex = 25;
            this.btnMinimized.UseVisualStyleBackColor = false;
            this.btnMinimized.Click += new System.EventHandler(this.ButtonMinimized_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(220)))));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(584, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 37);
            this.btnClose.TabIndex = 25;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(7, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 28);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 23;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // labelInstallerName
            // 
            this.labelInstallerName.AutoSize = true;
            this.labelInstallerName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelInstallerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstallerName.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.labelInstallerName.Location = new System.Drawing.Point(44, 8);
            this.labelInstallerName.Name = "labelInstallerName";
            this.labelInstallerName.Size = new System.Drawing.Size(159, 24);
            this.labelInstallerName.TabIndex = 22;
            this.labelInstallerName.Text = "Beamage Installer";
            this.labelInstallerName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(50)))), ((int)(((byte)(54)))));
            this.panelButtons.Controls.Add(this.panel9);
            this.panelButtons.Controls.Add(this.panel7);
            this.panelButtons.Controls.Add(this.panel5);
            this.panelButtons.Controls.Add(this.panel4);
            this.panelButtons.Controls.Add(this.panel3);
            this.panelButtons.Controls.Add(this.panel2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(0, 37);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(195, 394);
            this.panelButtons.TabIndex = 1;
            this.panelButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.buttonHelp);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 250);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(195, 48);
            this.panel9.TabIndex = 2;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonHelp.FlatAppearance.BorderSize = 0;
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(174)))), ((int)(((byte)(237)))));
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHelp.Location = new System.Drawing.Point(0, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonHelp.Size = new System.Drawing.Size(195, 48);
            this.buttonHelp.TabIndex = 0;
            this.buttonHelp.Text = "    Help";
            this.buttonHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonHelp, "Beamage Installer Guide");
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.ButtonHelp_MouseLeave);
            this.buttonHelp.MouseHover += new System.EventHandler(this.ButtonHelp_MouseHover);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.buttonCameraFirmware);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 202);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(195, 48);
            this.panel7.TabIndex = 2;
            // 
            // buttonCameraFirmware
            // 
            this.buttonCameraFirmware.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCameraFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCameraFirmware.FlatAppearance.BorderSize = 0;
            this.buttonCameraFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCameraFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCameraFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(174)))), ((int)(((byte)(237)))));
            this.buttonCameraFirmware.Image = ((System.Drawing.Image)(resources.GetObject("buttonCameraFirmware.Image")));
            this.buttonCameraFirmware.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCameraFirmware.Location = new System.Drawing.Point(0, 0);
            this.buttonCameraFirmware.Name = "buttonCameraFirmware";
            this.buttonCameraFirmware.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonCameraFirmware.Size = new System.Drawing.Size(195, 48);
            this.buttonCameraFirmware.TabIndex = 0;
            this.buttonCameraFirmware.Text = "    Camera Firmware\r\n";
            this.buttonCameraFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCameraFirmware.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonCameraFirmware, "Install the last firmware version for the Beamage Camera");
            this.buttonCameraFirmware.UseVisualStyleBackColor = true;
            this.buttonCameraFirmware.Click += new System.EventHandler(this.ButtonInstallCameraFirmware_Click);
            this.buttonCameraFirmware.MouseLeave += new System.EventHandler(this.ButtonCameraFirmware_MouseLeave);
            this.buttonCameraFirmware.MouseHover += new System.EventHandler(this.ButtonCameraFirmware_MouseHover);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonCameraDriver);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 154);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(195, 48);
            this.panel5.TabIndex = 2;
            // 
            // buttonCameraDriver
            // 
            this.buttonCameraDriver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCameraDriver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCameraDriver.FlatAppearance.BorderSize = 0;
            this.buttonCameraDriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCameraDriver.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCameraDriver.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(174)))), ((int)(((byte)(237)))));
            this.buttonCameraDriver.Image = ((System.Drawing.Image)(resources.GetObject("buttonCameraDriver.Image")));
            this.buttonCameraDriver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCameraDriver.Location = new System.Drawing.Point(0, 0);
            this.buttonCameraDriver.Name = "buttonCameraDriver";
            this.buttonCameraDriver.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonCameraDriver.Size = new System.Drawing.Size(195, 48);
            this.buttonCameraDriver.TabIndex = 0;
            this.buttonCameraDriver.Text = "   Drivers ";
            this.buttonCameraDriver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCameraDriver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonCameraDriver, "Install drivers for the Beamage camera and translation stage (M² system)");
            this.buttonCameraDriver.UseVisualStyleBackColor = true;
            this.buttonCameraDriver.Click += new System.EventHandler(this.ButtonInstallCameraDriver_Click);
            this.buttonCameraDriver.MouseLeave += new System.EventHandler(this.ButtonCameraDriver_MouseLeave);
            this.buttonCameraDriver.MouseHover += new System.EventHandler(this.ButtonCameraDriver_MouseHover);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonPCBeamage);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 106);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(195, 48);
            this.panel4.TabIndex = 2;
            // 
            // buttonPCBeamage
            // 
            this.buttonPCBeamage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPCBeamage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPCBeamage.FlatAppearance.BorderSize = 0;
            this.buttonPCBeamage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPCBeamage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPCBeamage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(174)))), ((int)(((byte)(237)))));
            this.buttonPCBeamage.Image = ((System.Drawing.Image)(resources.GetObject("buttonPCBeamage.Image")));
            this.buttonPCBeamage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPCBeamage.Location = new System.Drawing.Point(0, 0);
            this.buttonPCBeamage.Name = "buttonPCBeamage";
            this.buttonPCBeamage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonPCBeamage.Size = new System.Drawing.Size(195, 48);
            this.buttonPCBeamage.TabIndex = 0;
            this.buttonPCBeamage.Text = "    PC-Beamage";
            this.buttonPCBeamage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPCBeamage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonPCBeamage, "Install PC-Beamage software");
            this.buttonPCBeamage.UseVisualStyleBackColor = true;
            this.buttonPCBeamage.Click += new System.EventHandler(this.ButtonInstallPCBeam_Click);
            this.buttonPCBeamage.MouseLeave += new System.EventHandler(this.ButtonPCBeamage_MouseLeave);
            this.buttonPCBeamage.MouseHover += new System.EventHandler(this.ButtonPCBeamage_MouseHover);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonInstallAll);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 58);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(195, 48);
            this.panel3.TabIndex = 1;
            // 
            // buttonInstallAll
            // 
            this.buttonInstallAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(50)))), ((int)(((byte)(54)))));
            this.buttonInstallAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonInstallAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonInstallAll.FlatAppearance.BorderSize = 0;
            this.buttonInstallAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonInstallAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInstallAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(174)))), ((int)(((byte)(237)))));
            this.buttonInstallAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonInstallAll.Image")));
            this.buttonInstallAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInstallAll.Location = new System.Drawing.Point(0, 0);
            this.buttonInstallAll.Name = "buttonInstallAll";
            this.buttonInstallAll.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonInstallAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonInstallAll.Size = new System.Drawing.Size(195, 48);
            this.buttonInstallAll.TabIndex = 0;
            this.buttonInstallAll.Text = "    Install All";
            this.buttonInstallAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInstallAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonInstallAll, "Install the \"PC-Beamage\" software.\r\nInstall drivers for the Beamage camera and tr" +
        "anslation stage (M² system)");
            this.buttonInstallAll.UseVisualStyleBackColor = false;
            this.buttonInstallAll.Click += new System.EventHandler(this.ButtonInstallAll_Click);
            this.buttonInstallAll.MouseLeave += new System.EventHandler(this.ButtonInstallAll_MouseLeave);
            this.buttonInstallAll.MouseHover += new System.EventHandler(this.ButtonInstallAll_MouseHover);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(195, 58);
            this.panel2.TabIndex = 0;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // labelCurrentProcess
            // 
            this.labelCurrentProcess.AutoSize = true;
            this.labelCurrentProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentProcess.Location = new System.Drawing.Point(265, 327);
            this.labelCurrentProcess.Name = "labelCurrentProcess";
            this.labelCurrentProcess.Size = new System.Drawing.Size(277, 24);
            this.labelCurrentProcess.TabIndex = 21;
            this.labelCurrentProcess.Text = "Installing PC-Beamage V1.07.10";
            this.labelCurrentProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCurrentProcess.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // labelSoftwareName
            // 
            this.labelSoftwareName.AutoSize = true;
            this.labelSoftwareName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftwareName.Location = new System.Drawing.Point(372, 55);
            this.labelSoftwareName.Name = "labelSoftwareName";
            this.labelSoftwareName.Size = new System.Drawing.Size(61, 24);
            this.labelSoftwareName.TabIndex = 21;
            this.labelSoftwareName.Text = "Done!";
            this.labelSoftwareName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // pictureLogo
            // 
            this.pictureLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureLogo.Image")));
            this.pictureLogo.Location = new System.Drawing.Point(399, 387);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(202, 30);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLogo.TabIndex = 23;
            this.pictureLogo.TabStop = false;
            this.pictureLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // circularProgressBar
            // 
            this.circularProgressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.circularProgressBar.BarColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(220)))));
            this.circularProgressBar.BarColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(220)))));
            this.circularProgressBar.BarWidth = 26F;
            this.circularProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circularProgressBar.ForeColor = System.Drawing.Color.DimGray;
            this.circularProgressBar.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.circularProgressBar.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(50)))), ((int)(((byte)(54)))));
            this.circularProgressBar.LineWidth = 0;
            this.circularProgressBar.Location = new System.Drawing.Point(293, 91);
            this.circularProgressBar.Maximum = 100L;
            this.circularProgressBar.MinimumSize = new System.Drawing.Size(100, 100);
            this.circularProgressBar.Name = "circularProgressBar";
            this.circularProgressBar.ProgressShape = BeamageInstaller.CircularProgressBar._ProgressShape.Round;
            this.circularProgressBar.Size = new System.Drawing.Size(222, 222);
            this.circularProgressBar.TabIndex = 24;
            this.circularProgressBar.Text = "75";
            this.circularProgressBar.TextMode = BeamageInstaller.CircularProgressBar._TextMode.Custom;
            this.circularProgressBar.Value = 75L;
            this.circularProgressBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(612, 431);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.circularProgressBar);
            this.Controls.Add(this.labelSoftwareName);
            this.Controls.Add(this.labelCurrentProcess);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.HeadPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Beamage Installer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.HeadPanel.ResumeLayout(false);
            this.HeadPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
