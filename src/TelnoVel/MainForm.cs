/*
 * A WinForms window that checks for the device once a second and runs a firmware update through a
 * protocol-specific strategy. The constructor loads the config and picks both the strategy and the
 * communicator factory from DeviceProtocol. It routes progress events to the progress bar through
 * Invoke, then starts the timer. Each tick calls Detect, reacts to connect and disconnect changes,
 * and decides whether the start button is enabled. A click either sends an app-mode device a
 * reboot command, so the reconnect tick starts the update, or runs the update at once. The
 * updateRunning flag and the timer's Enabled flag keep ticks and updates from overlapping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;

namespace TelnoVel
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loaded once in the constructor and shared with the strategy and the detector.
        /// </summary>
        readonly UpdaterConfig config;
        readonly IFirmwareUpdateStrategy strategy;
        /// <summary>
        /// Keeps its connection state across ticks, so one instance is reused.
        /// </summary>
        DeviceDetector deviceDetector;
        /// <summary>
        /// Empty means no firmware was found when the form was shown, which keeps the start button
        /// disabled.
        /// </summary>
        string firmwareDirectory = string.Empty;

        /// <summary>
        /// Connection state as last seen by a tick; a change is detected by comparing it with the
        /// result of Detect.
        /// </summary>
        bool deviceConnected = false;
        /// <summary>
        /// Set by PreUpdate and cleared by PostUpdate; ticks do nothing while it is set.
        /// </summary>
        bool updateRunning = false;
        /// <summary>
        /// Filled by OnDeviceConnectedAsync. It is null in app mode or while disconnected, and is
        /// passed to IsUpdateRequired and TransferFilesAsync.
        /// </summary>
        DeviceInfo currentDeviceInfo = null;

        // For APP mode -> update
        bool rebooting = false;
        /// <summary>
        /// Level picked at click time (null means decide by version) and used once the rebooted
        /// device reconnects.
        /// </summary>
        InstallLevel? forcedLevelAfterReboot = null;

        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so the handler can touch controls
        /// directly.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public MainForm()
        {
            config = UpdaterConfig.Load();
            // The strategy must exist before its progress events can be subscribed below.
            strategy = CreateStrategy(config);

            // Subscribe the action of strategies.

            strategy.CopyProgress += (s, args) =>
            {
                // The event is marshalled to the UI thread with Invoke. The percent must lie
                // within the bar's Minimum and Maximum (0–100 unless changed), or setting Value
                // throws.
                this.Invoke(new MethodInvoker(() =>
                {
                    progressBar.Value = args.Percent;
                }));
            };

            strategy.UpdateProgress += (s, perc) =>
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    progressBar.Value = perc;
                }));
            };

            // The detector's communicator factory is picked by the same protocol switch as the
            // strategy.
            deviceDetector = new DeviceDetector(config, CreateCommunicatorFactory(config));

            Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            // load version
            var versionFile = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "VERSION");
            string versionString = File.Exists(versionFile) ? File.ReadAllText(versionFile).Trim() : string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
            this.Text = string.Format("{0} Update v{1}", config.ProductName, versionString);

            lbStatus.Text = config.ProductName + " not connected";
            // Stays disabled until a tick sees a connected device.
            btnStart.Enabled = false;

            // Setup timer for searching connected device.
            timer.Interval = 1000;
            // The first tick comes about one second after the form is built.
            timer.Tick += new System.EventHandler(this.timer_Tick);
            timer.Start();
        }

        static IFirmwareUpdateStrategy CreateStrategy(UpdaterConfig config)
        {
            // Any protocol other than "QuariZa", including null, falls back to the RT3 strategy.
            switch (config.DeviceProtocol)
            {
                case "QuariZa":
                    return new QuariZaUpdateStrategy(config);

                default:
                    return new RT3UpdateStrategy(config);
            }
        }

        /// <summary>
        /// Uses the same switch as CreateStrategy, so hostname probes use the same protocol as the
        /// update.
        /// </summary>
        static Func<string, IDeviceCommunicator> CreateCommunicatorFactory(UpdaterConfig config)
        {
            switch (config.DeviceProtocol)
            {
                case "QuariZa":
                    return port => new QuariZaCommunicator(port);

                default:
                    return port => new Communicator(port);
            }
        }

        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            try
            {
                // The lookup runs once. On failure firmwareDirectory stays empty, so the start
                // button never becomes enabled.
                DetermineFirmwareDirectory();
            }
            catch (Exception exc)
            {
                lbFwDir.Text = "No firmware files found";
                MessageBox.Show("Could not find firmware files for update: " + exc.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Searches the executable's directory first, then config.FwPath. Errors from the network
        /// check are swallowed, and the method throws if neither location has the files.
        /// </summary>
        void DetermineFirmwareDirectory()
        {
            firmwareDirectory = string.Empty;

            // Check in the application directory.
            string localPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (strategy.FirmwareFilesPresent(localPath))
            {
                firmwareDirectory = localPath;
                lbFwDir.Text = "FW source: Local";
                return;
            }

            // Check on the network path
            try
            {
                string networkPath = config.FwPath;
                if (!string.IsNullOrEmpty(networkPath) && strategy.FirmwareFilesPresent(networkPath))
                {
                    firmwareDirectory = networkPath;
                    lbFwDir.Text = "FW source: " + firmwareDirectory;
                    return;
                }
            }
            catch { }

            throw new Exception("No firmware files available");
        }

        /// <summary>
        /// Turning off the timer stops detection from running against the device during transfer.
        /// </summary>
        void PreUpdate()
        {
            updateRunning = true;
            timer.Enabled = false;
        }

        /// <summary>
        /// Treats the device as disconnected after every update attempt, so the next tick detects
        /// it again and refreshes its info.
        /// </summary>
        void PostUpdate()
        {
            lbFwDir.Text = string.Empty;
            lbStatus.Text = config.ProductName + " not connected";
            updateRunning = false;
            deviceConnected = false;
            currentDeviceInfo = null;

            strategy.OnDeviceDisconnected();

            timer.Enabled = true;
        }

        async void timer_Tick(object sender, EventArgs e)
        {
            // Disabled first so a slow await cannot overlap with the next tick. It is re-enabled
            // at the end except on the paths where an update owns the timer.
            timer.Enabled = false;

            if (updateRunning)
            {
                // This can happen in case of update error when both update start
                // and the result pop-up are displayed.
                btnStart.Enabled = false;
                // Returns without re-enabling the timer; PostUpdate does that when the update
                // finishes.
                return;
            }

            try
            {
                bool connected = await deviceDetector.Detect();

                // A click during the detection may have started an update. It owns the button and
                // the timer until PostUpdate, so this tick leaves them alone.
                if (updateRunning)
                    return;

                // Check status changed
                if (deviceConnected != connected)
                {
                    // In app mode no device info is queried; the status only shows the port.
                    if (connected && deviceDetector.IsAppMode)
                    {
                        // In APP mode, we don't query device infos
                        deviceConnected = true;
                        currentDeviceInfo = null;
                        lbStatus.Text = string.Format("{0} connected | {1}", config.ProductName, deviceDetector.COMPort);
                    }
                    else if (connected)
                    {
                        // A null result leaves deviceConnected false, so the next tick sees a
                        // change again and retries.
                        currentDeviceInfo = await strategy.OnDeviceConnectedAsync(deviceDetector.COMPort);
                        if (currentDeviceInfo != null)
                        {
                            deviceConnected = true;

                            lbStatus.Text = currentDeviceInfo.StatusText;

                            // After a reboot into recovery mode, the reconnect starts the update
                            // on its own with the level stored at click time. The return leaves
                            // the timer to RunUpdate.
                            if (rebooting)
                            {
                                rebooting = false;
                                await RunUpdate(forcedLevelAfterReboot);
                                return;
                            }
                        }
                    }
                    else
                    {
                        strategy.OnDeviceDisconnected();
                        deviceConnected = false;
                        currentDeviceInfo = null;

                        // A disconnect while rebooting is expected, so a waiting message is shown
                        // instead of "not connected".
                        lbStatus.Text = rebooting
                            ? config.ProductName + " is restarting. Please wait..."
                            : config.ProductName + " not connected";
                    }
                }

                // The button needs a connected device, no pending reboot and a known firmware
                // directory.
                btnStart.Enabled = deviceConnected && !rebooting && !string.IsNullOrEmpty(firmwareDirectory);
            }
            catch (UpdaterException exc)
            {
                // Only UpdaterException messages are shown; the timer is re-enabled below either
                // way.
                lbStatus.Text = "Error: " + exc.Message;
            }
            catch (Exception)
            {
                // Swallow all other exceptions, try again later
            }

            timer.Enabled = true;
        }

        /// <summary>
        /// Opens the port at 115200 baud, writes a fixed ASCII command and closes the port on
        /// dispose, without reading any reply.
        /// </summary>
        static void SendBootToRecoveryMode(string comPort)
        {
            using (var port = new SerialPort(comPort, 115200))
            {
                port.Open();
                byte[] cmd = Encoding.ASCII.GetBytes("\t{\"Data\":[{}],\"Header\":" +
                                                     "{\"ID\":\"0\",\"Section\":\"BootTo" +
                                                     "RecoveryMode\",\"Type\":\"System\"" +
                                                     "}}\x02");
                port.Write(cmd, 0, cmd.Length);
            }
        }

        async void btnStart_Click(object sender, EventArgs e)
        {
            if (!deviceConnected)
            {
                MessageBox.Show(config.ProductName + " is not connected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Keys modifierKeys = Control.ModifierKeys;
            InstallLevel? forcedLevel = null;
            // Ctrl+Shift forces FULL_UPDATE and Ctrl alone forces SYSTEM_UPDATE. Shift alone or no
            // modifier leaves the choice to RunUpdate.
            if ((modifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift))
            {
                forcedLevel = InstallLevel.FULL_UPDATE;
            }
            else if ((modifierKeys & Keys.Control) == Keys.Control)
            {
                forcedLevel = InstallLevel.SYSTEM_UPDATE;
            }

            // The modal notice is shown before the command is sent, so the device reboots only
            // after the user confirms it.
            if (deviceDetector.IsAppMode)
            {
                MessageBox.Show("The device is now rebooting in recovery mode. Please wait.", "Attention",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    SendBootToRecoveryMode(deviceDetector.COMPort);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error sending BootToRecovery cmd: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The timer keeps running, so later ticks see the disconnect and the reconnect
                // that triggers RunUpdate.
                forcedLevelAfterReboot = forcedLevel;
                rebooting = true;
                btnStart.Enabled = false;
                lbStatus.Text = config.ProductName + " is restarting. Please wait...";
                return;
            }
            else
            {
                // Stops ticks during the update, including while RunUpdate may be waiting on the
                // "already up-to-date" prompt.
                timer.Enabled = false;
                await RunUpdate(forcedLevel);
            }
        }

        /// <summary>
        /// The level is chosen in this order: a forced level is used as given; up-to-date firmware
        /// becomes SYSTEM_UPDATE only if the user agrees; otherwise UPDATE_OLDER_VERSION.
        /// </summary>
        async Task RunUpdate(InstallLevel? forcedLevel)
        {
            InstallLevel installLevel;
            if (forcedLevel != null)
            {
                installLevel = forcedLevel.Value;
            }
            else if (!strategy.IsUpdateRequired(currentDeviceInfo, firmwareDirectory))
            {
                if (MessageBox.Show(string.Format("The installed firmware on the {0} device is already up-to-date. Do you want to proceed anyway?", config.ProductName), "Info",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    // Declining leaves the connection state as it is and resumes polling.
                    timer.Enabled = true; // start timer
                    return;
                }
                installLevel = InstallLevel.SYSTEM_UPDATE;
            }
            else
            {
                installLevel = InstallLevel.UPDATE_OLDER_VERSION;
            }

            PreUpdate();
            lbFwDir.Text = installLevel == InstallLevel.SYSTEM_UPDATE ? "Updating: System"
                : installLevel == InstallLevel.FULL_UPDATE ? "Updating: Full"
                : "Updating: Older versions only";
            progressBar.Value = 0;

            UpdateCompletedArgs updateResult = null;

            try
            {
                // Files are copied before the device is told to update. An exception in either
                // step shows an error, and PostUpdate runs in every case.
                await strategy.TransferFilesAsync(currentDeviceInfo,
                    deviceDetector.DiskDrive, firmwareDirectory, installLevel);

                lbStatus.Text = "Device update started... please wait";

                updateResult = await strategy.TriggerUpdateAsync();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error: "+exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                PostUpdate();
            }

            // Null when TransferFilesAsync or TriggerUpdateAsync threw, since the error was
            // already shown.
            if (updateResult != null)
            {
                if (updateResult.Success)
                {
                    MessageBox.Show("Update completed successfully!");
                }
                else
                {
                    MessageBox.Show("Update failed!\r\n\r\nError: " + updateResult.ErrorMessage, "Update failed",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
