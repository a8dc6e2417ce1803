/*
 * Runs a WPF window that talks to a camera over USB through a USBComm object and upgrades its
 * firmware through an SWupgrade object. The text of lblConnect holds the connection state
 * ("Disconnected", "Device is in Bulk Mode" or "Device is in DFU Mode"), and most handlers test
 * that text before they talk to the device. Reading fills the shared configTable twice: first from
 * the EOL area, to decide which feature checkboxes are shown, then from the USER area, to set
 * whether they are checked. Sending rebuilds configTable from the checkboxes and writes it to the
 * USER area, then writes configParams and restarts the camera. USB attach events (through a 1.5 s
 * connect timer) and a 12 s upgrade timeout timer both lead back to cameraConnect, which re-reads
 * the device state; a detach only marks the window as disconnected.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using NorvoMex;


namespace TormeVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Created in Window1_Loaded. It is used to detect DFU mode in cameraConnect and to flash
        /// and validate a .dfu file in btnSWUpgrade_Click.
        /// </summary>
        SWupgrade Zenteno_SWupgrade;
        /// <summary>
        /// USB link created in Window1_Loaded. Every bulk-mode query and write in this window goes
        /// through it, and its attach and detach events drive OnUsbDeviceAttached and
        /// OnUsbDeviceDetached.
        /// </summary>
        NorvoMex.USBComm Zenteno_Comm1;
        /// <summary>
        /// One table shared by the EOL and USER reads and writes. Each GetCamera_Config call passes
        /// it by ref and replaces its contents, so the read that ran last decides what it holds.
        /// vsetconfigfeatures then overwrites its flags before SendToCameraEU writes it.
        /// </summary>
        NorvoMex.USBComm.config configTable;
        /// <summary>
        /// Holds the auto-shutdown seconds and the default volume. configParamRead fills it from
        /// the camera and configParamSet sends it back.
        /// </summary>
        USBComm.config_params configParams = new USBComm.config_params();
        /// <summary>
        /// Delays cameraConnect by 1500 ms after a USB attach. Its Tick handler stops it, so it
        /// fires once per attach.
        /// </summary>
        public DispatcherTimer ConnectTimer = new DispatcherTimer();
        /// <summary>
        /// Armed after a successful upgrade. If no USB attach stops it within 12 s, its Tick
        /// reports a timeout. Background priority lets rendering and input run before its tick.
        /// </summary>
        public DispatcherTimer TimeOutTimer = new DispatcherTimer(DispatcherPriority.Background);

        /// <summary>
        /// Grid row and column that VPopulateCheckbox uses to place feature checkboxes two to a
        /// row; the COLVALUE setter does the wrapping.
        /// </summary>
        private int browvalue = 0;
        private int bColvalue = 0;
        /// <summary>
        /// Counts TimeOutTimer ticks handled since the last upgrade started. Only a tick that finds
        /// it at 0 shows the timeout message.
        /// </summary>
        private int TimeOutCount = 0;

        public Window1()
        {
             InitializeComponent();
        }

        /// <summary>
        /// Empty delegate type that DoEvents queues on the dispatcher.
        /// </summary>
        private delegate void EmptyDelegate();
        /// <summary>
        /// When set, the next cameraConnect that finds no device clears it instead of hiding the
        /// config controls, so the controls stay as they were for that one call.
        /// </summary>
        public static bool gflgconnect = false;
        /// <summary>
        /// When true, Window1_Loaded and Window_Activated show DFU mode in the label whatever
        /// cameraConnect found.
        /// </summary>
        public static bool swUpgrade = false;

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
                WindowState = WindowState.Minimized;
        }

        private void View_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Disables all five colour combo boxes without changing their visibility or selection.
        /// </summary>
        private void vDisableCombo()
        {
            cmbColour1.IsEnabled = false;
            cmbColour2.IsEnabled = false;
            cmbColor3.IsEnabled = false;
            cmbColor4.IsEnabled = false;
            cmbColor5.IsEnabled = false;
        }


        //Process all window messages in the buffer before continuing. If this is not done, fields in grid control will display empty. This happens only with slower computers.
        private static void DoEvents()
        {
            // Invoke blocks until the empty delegate has run. Because Background is below the
            // render and input priorities, all pending layout and rendering is processed first.
            // Callers use it before blocking USB calls and Thread.Sleep so that status text is
            // actually drawn.
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new EmptyDelegate(delegate { }));
        }

        /// <summary>
        /// Runs once, 1500 ms after an attach. It restores the arrow cursor after cameraConnect
        /// because both the attach path and the upgrade path can leave the wait cursor set.
        /// </summary>
        private void ConnectTimer_Tick(object sender, EventArgs args)
        {
            cameraConnect();
            ConnectTimer.Stop();
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void TimeOutTimer_Tick(object sender, EventArgs args)
        {
            // Stopped first so the 12 s interval cannot fire again while the message box below is
            // open.
            TimeOutTimer.Stop();
            // One-shot guard: the first tick after btnSWUpgrade_Click reset the count to 0 raises
            // it to 1, and every later tick returns here until the next upgrade.
            if (TimeOutCount > 0) return;
            TimeOutCount++;
            Mouse.OverrideCursor = Cursors.Arrow;
            System.Windows.Forms.MessageBox.Show("Software upgrade timed out! Please try re-downloading! " + Environment.NewLine + "If Camera does not re-enter DFU mode after pressing OK, restart " + Environment.NewLine + "this application with the camera plugged in and powered on.", "Camera Software Download", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            // Re-reads the device state so the label and controls match whatever mode the camera
            // is in after the failed reset.
            cameraConnect();
        }


        /// <summary>
        /// Called by the USB object when a device appears. It shows a yellow "Connecting" state at
        /// once and defers the real state query to ConnectTimer_Tick.
        /// </summary>
        private void OnUsbDeviceAttached()
        {
            // An attach means the camera has come back, so a pending upgrade timeout is cancelled
            // here before it can report a failure.
            TimeOutTimer.Stop();
            lblConnect.Content = "Connecting . . .";
            btnConDisconnect.Background = System.Windows.Media.Brushes.Yellow;
            btnConDisconnect_InvokeClick();
            
            // cameraConnect runs 1500 ms later rather than at once, after the device has had that
            // time to enumerate.
            ConnectTimer.Interval = TimeSpan.FromMilliseconds(1500);
            // Removing the handler and then adding it keeps exactly one subscription, however many
            // attaches occur.
            ConnectTimer.Tick -= ConnectTimer_Tick;
            ConnectTimer.Tick += ConnectTimer_Tick;

            ConnectTimer.Start();

        }
        /// <summary>
        /// Called by the USB object when a device goes away. It disables the config group but does
        /// not re-query the device; that waits for the next attach.
        /// </summary>
        private void OnUsbDeviceDetached()
        {
            lblConnect.Content = "Disconnected";
            btnConDisconnect.Background = System.Windows.Media.Brushes.DarkRed;
            btnConDisconnect_InvokeClick();
            groupBox1.IsEnabled = false;
        }



        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs before any USB object is created, so a second instance exits the process
            // without opening the device.
            vCheckForExistingInstance();
            Zenteno_Comm1 = new NorvoMex.USBComm();
            Zenteno_SWupgrade = new NorvoMex.SWupgrade();
            configTable = new NorvoMex.USBComm.config();

            // Subscribed before cameraConnect, so from here on attach and detach events update the
            // label.
            Zenteno_Comm1.OnDeviceAttached += OnUsbDeviceAttached;
            Zenteno_Comm1.OnDeviceDetached += OnUsbDeviceDetached;
            // Sets lblConnect, and in bulk mode reads the whole configuration; the branch below
            // reads that label.
            cameraConnect();

            //Make the DFU button hidden by default. 
            btnDFUmode.Visibility = Visibility.Hidden;

            if (lblConnect.Content.ToString() == "Device is in Bulk Mode")
            {
                //Disabling Combo boxes as we need to check first if the fields are enabled or not. Enable combo boxes has been made part of vSetconfigfeatures.
                vDisableCombo();
            }
            else
            {
                // With no bulk-mode camera every config control is hidden. In bulk mode,
                // cameraConnect has already shown the supported ones through ReadFromCameraConfig.
                vInvisbleConfigControls();
            }

            // Starts the log box empty on every load.
            txtlog.Text = "";

            // This is when we open the EU tool from DFU rest option.
            if (swUpgrade)
            {
                lblConnect.Content = "Device is in DFU Mode";
                btnConDisconnect.Background = System.Windows.Media.Brushes.DarkGreen;
            }

            // Raises the status button's Click through automation, as most handlers here do after
            // each action.
            btnConDisconnect_InvokeClick();
            Mouse.OverrideCursor = Cursors.Arrow;
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Called from the left-button-down handler because DragMove needs the left button to
            // be pressed. The window follows the mouse until the button is released.
            DragMove();
        }

        private void mnuFileExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads both configuration tables again, but only while the label shows bulk mode. In DFU
        /// mode or when disconnected, it shows a prompt instead.
        /// </summary>
        private void btnReadfromCameraConfig_Click(object sender, RoutedEventArgs e)
        {

            if (lblConnect.Content.ToString() != "Device is in Bulk Mode")
            {
                System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                Mouse.OverrideCursor = Cursors.Arrow;
                btnConDisconnect_InvokeClick();
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Blocks the UI thread for 200 ms with the wait cursor showing before the USB
                // reads start.
                Thread.Sleep(200);
                ReadFromCameraConfig();
                btnConDisconnect_InvokeClick();
            }
        }

        /// <summary>
        /// Reads the EOL table first, which decides which feature checkboxes are visible and also
        /// loads the shutdown and volume values. It then reads the USER table, which sets whether
        /// they are checked. Afterwards configTable holds the USER table.
        /// </summary>
        private void ReadFromCameraConfig()
        {
            try
            {
                ReadfromCameraConfigEOL();
                Thread.Sleep(50);

                // Must come after the EOL read, because DisplayCameraConfigDataEU only sets
                // checked states and relies on the visibility the EOL pass decided.
                ReadfromCameraConfigEU();
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(ex.Message, "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates the form in this order: no two visible, checked colour combos share a
        /// selection; at least one palette is checked; the auto-shutdown text is an integer from 60
        /// to 5000. Only then does it call SendToCameraEU. The first failing check shows its
        /// message, restores the arrow cursor and returns.
        /// </summary>
        private void btnSendtoCameraConfig_Click(object sender, RoutedEventArgs e)
        {

            // Writes are refused outside bulk mode, and the status button is clicked so the window
            // reflects the current state.
            if (lblConnect.Content.ToString() != "Device is in Bulk Mode")
            {
                System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                Mouse.OverrideCursor = Cursors.Arrow;
                btnConDisconnect_InvokeClick();
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Each of the ten colour pairs is compared only when both checkboxes are checked
                // and visible. For example, colours 1 and 3 both checked, with SelectedIndex 2 in
                // each combo, stop here with the Color1/Color3 warning.
                if (((this.chkcolor1.IsChecked == true) && ((this.chkcolor2.IsChecked == true))))
                {
                    if ((((this.chkcolor1.Visibility == Visibility.Visible) && (this.chkcolor2.Visibility == Visibility.Visible)) && (this.cmbColour1.SelectedIndex == this.cmbColour2.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color1 and Color2 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkcolor1.IsChecked == true) && ((this.chkColor3.IsChecked == true))))
                {
                    if ((((this.chkcolor1.Visibility == Visibility.Visible) && (this.chkColor3.Visibility == Visibility.Visible)) && (this.cmbColour1.SelectedIndex == this.cmbColor3.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color1 and Color3 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkcolor1.IsChecked == true) && ((this.chkColor4.IsChecked == true))))
                {
                    if ((((this.chkcolor1.Visibility == Visibility.Visible) && (this.chkColor4.Visibility == Visibility.Visible)) && (this.cmbColour1.SelectedIndex == this.cmbColor4.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color1 and Color4 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkcolor1.IsChecked == true) && ((this.chkColor5.IsChecked == true))))
                {
                    if ((((this.chkcolor1.Visibility == Visibility.Visible) && (this.chkColor5.Visibility == Visibility.Visible)) && (this.cmbColour1.SelectedIndex == this.cmbColor5.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color1 and Color5 cannot have the same values", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }

                // Reached only when no Color1 pair clashed; the wait cursor is set again before
                // the Color2 pairs.
                Mouse.OverrideCursor = Cursors.Wait;

                if (((this.chkcolor2.IsChecked == true) && ((this.chkColor3.IsChecked == true))))
                {
                    if ((((this.chkcolor2.Visibility == Visibility.Visible) && (this.chkColor3.Visibility == Visibility.Visible)) && (this.cmbColour2.SelectedIndex == this.cmbColor3.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color2 and Color3 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkcolor2.IsChecked == true) && ((this.chkColor4.IsChecked == true))))
                {
                    if ((((this.chkcolor2.Visibility == Visibility.Visible) && (this.chkColor4.Visibility == Visibility.Visible)) && (this.cmbColour2.SelectedIndex == this.cmbColor4.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color2 and Color4 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkcolor2.IsChecked == true) && ((this.chkColor5.IsChecked == true))))
                {
                    if ((((this.chkcolor2.Visibility == Visibility.Visible) && (this.chkColor5.Visibility == Visibility.Visible)) && (this.cmbColour2.SelectedIndex == this.cmbColor5.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color2 and Color5 cannot have the same values", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                // Reached only when no Color2 pair clashed; the Color3 pairs follow.
                Mouse.OverrideCursor = Cursors.Wait;

                if (((this.chkColor3.IsChecked == true) && ((this.chkColor4.IsChecked == true))))
                {
                    if ((((this.chkColor3.Visibility == Visibility.Visible) && (this.chkColor4.Visibility == Visibility.Visible)) && (this.cmbColor3.SelectedIndex == this.cmbColor4.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color3 and Color4 cannot have the same value", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                if (((this.chkColor3.IsChecked == true) && ((this.chkColor5.IsChecked == true))))
                {
                    if ((((this.chkColor3.Visibility == Visibility.Visible) && (this.chkColor5.Visibility == Visibility.Visible)) && (this.cmbColor3.SelectedIndex == this.cmbColor5.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color3 and Color5 cannot have the same values", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                Mouse.OverrideCursor = Cursors.Wait;

                // Last of the ten pair checks; after it, any two checked, visible colours have
                // different selections.
                if (((this.chkColor4.IsChecked == true) && ((this.chkColor5.IsChecked == true))))
                {
                    if ((((this.chkColor4.Visibility == Visibility.Visible) && (this.chkColor5.Visibility == Visibility.Visible)) && (this.cmbColor4.SelectedIndex == this.cmbColor5.SelectedIndex)))
                    {
                        System.Windows.Forms.MessageBox.Show("Color4 and Color5 cannot have the same values", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                Mouse.OverrideCursor = Cursors.Wait;

                // IsChecked is a nullable bool, so == false holds only for an explicitly unchecked
                // box. An indeterminate box counts as selected and lets the send go ahead.
                if (((this.chkRedHot.IsChecked == false) && ((this.chkcolor1.IsChecked == false) && ((this.chkcolor2.IsChecked == false) && ((this.chkColor3.IsChecked == false) && ((this.chkColor4.IsChecked == false) && ((this.chkColor5.IsChecked == false) && (this.chkInstAlert.IsChecked == false))))))))
                {
                    System.Windows.Forms.MessageBox.Show("No palettes selected! Please select at least one palette(InstAlert or Maritime Red)", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                int iChar;
                try
                {
                    // Convert.ToInt32 throws on empty, non-numeric or out-of-range text, and the
                    // catch below reports each case the same way.
                    iChar = Convert.ToInt32(txtAutoShutdownConfig.Text);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("An Error Occurred storing Auto Shutdown Time. No config will be sent to the camera.", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
                // Inclusive range: 59 and 5001 are rejected, while 60 and 5000 are accepted.
                if ((iChar >= 60) && (iChar <= 5000))
                {
                    SendToCameraEU();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Shutdown time out of range, should be between 60 - 5,000. No config will be sent to the camera.", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Runs after SendToCameraEU returns, whichever way it went, so the wait cursor set
                // by configParamSet does not stay after a send.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
        }

        /// <summary>
        /// Checks, in order: the connection, an empty path, a .dfu/.DFU substring, that the file
        /// exists, the path mask and doubled backslashes. It then compares the version cut from the
        /// file name with txtVersionNo. Only when the versions differ and the user answers Yes does
        /// it switch the camera to DFU mode and flash the file.
        /// </summary>
        private void btnSWUpgrade_Click(object sender, RoutedEventArgs e)
        {
            string strfilepath = txtFilepath.Text;
            string fileName = Path.GetFileName(strfilepath);
            // The version is cut from the file name by position: 8 characters starting at index 7,
            // or 13 characters when the name is exactly 24 characters long. Mid returns null when
            // the name is shorter than 15 characters for the 8-character cut, or shorter than 20
            // for the 13-character cut.
            string dfuversion = Mid(fileName, 7, 8);

            if (fileName.Length == 24)
                dfuversion = Mid(fileName, 7, 13);

            if ((lblConnect.Content.ToString() == "Disconnected"))
            {
                System.Windows.Forms.MessageBox.Show("Please connect the Camera!", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                btnConDisconnect_InvokeClick();
            }
            else if (strfilepath == "")
            {
                System.Windows.Forms.MessageBox.Show("Please browse and select the dfu file", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                btnConDisconnect_InvokeClick();
            }
            else if (!strfilepath.Contains(".dfu") && !strfilepath.Contains(".DFU"))
            {
                System.Windows.Forms.MessageBox.Show("Please browse and select the dfu file", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                txtFilepath.Text = String.Empty;
            }
            else if (!System.IO.File.Exists(strfilepath))
            {
                System.Windows.Forms.MessageBox.Show("dfu file does not exist in the specified path!", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                txtFilepath.Text = String.Empty;
                btnConDisconnect_InvokeClick();
            }
            else
            {
                // The whole path must match this anchored mask before the upgrade goes on; a
                // failed match is reported as a missing path.
                string Mask = @"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\/][^/\][^\\]([^/:*?<>""|]*))+)$";

                Regex r = new Regex(Mask);

                Match m = r.Match(strfilepath);
                if (!m.Success)
                {
                    System.Windows.Forms.MessageBox.Show("Path does not exist", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    txtFilepath.Text = String.Empty;
                    btnConDisconnect_InvokeClick();
                }
                else
                {
                    // In a verbatim string this pattern is two escaped backslashes. Any path that
                    // contains two backslashes in a row, including one that starts with two, is
                    // refused.
                    Regex r1 = new Regex(@"\\\\");
                    Match m1 = r1.Match(strfilepath);
                    if (m1.Success)
                    {
                        System.Windows.Forms.MessageBox.Show("Path does not exist", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        txtFilepath.Text = String.Empty;
                        btnConDisconnect_InvokeClick();
                    }
                    else if (txtVersionNo.Text.Trim() == dfuversion)
                    {
                        System.Windows.Forms.MessageBox.Show("Selected filename version and existing software version are same. Hence upgrade is not required!", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        btnConDisconnect_InvokeClick();
                    }
                    else if (txtVersionNo.Text.Trim() != dfuversion)
                    {
                        // Uses the WPF message box, whose Yes/No result decides the branch below;
                        // closing it any other way does nothing.
                        MessageBoxResult result = System.Windows.MessageBox.Show("Existing Version : " + txtVersionNo.Text.Trim() + "\nSelected Version : " + dfuversion + "\nAre you sure you want to upgrade?", "Camera EU Tool", MessageBoxButton.YesNo, MessageBoxImage.Information);

                        if (result == MessageBoxResult.Yes)
                        {
                            bool flgswupgrd = false;
                            // DoEvents draws this status text before the blocking USB calls below.
                            txtVersionNo.Text = "Update in Progress...";
                            DoEvents();
                            Mouse.OverrideCursor = Cursors.Wait;
                            // If the camera refuses to enter upgrade mode, flgswupgrd stays false
                            // and the else branch reports "Upgrade failed".
                            if (Zenteno_Comm1.Enter_Software_Upgrade_Mode())
                            {
                                // Blocks the UI thread for 2 s between the mode switch and the
                                // flash.
                                Thread.Sleep(2000);
                                lblConnect.Content = "Device is in DFU Mode";
                                btnConDisconnect.Background = System.Windows.Media.Brushes.DarkGreen;
                                DoEvents();
                                // Flashes from the trimmed path text. The label has already been
                                // switched to DFU mode and drawn by the DoEvents above.
                                flgswupgrd = Zenteno_SWupgrade.UpgradeSoftware(txtFilepath.Text.Trim());
                            }
                            if (flgswupgrd)
                            {
                                Thread.Sleep(100);
                                // After a successful flash, the file is validated on the camera.
                                // The window then waits for a reattach: OnUsbDeviceAttached stops
                                // the timer, or TimeOutTimer_Tick reports a timeout after 12 s.
                                Zenteno_SWupgrade.ValidateSWDfu();

                                txtVersionNo.Text = "Resetting Camera ...";
                                DoEvents();
                                // Timer befor reconnect
                                TimeOutCount = 0;
                                TimeOutTimer.Interval = TimeSpan.FromMilliseconds(12000);
                                TimeOutTimer.Tick += TimeOutTimer_Tick;

                                // The wait cursor set above stays on. ConnectTimer_Tick after the
                                // reattach, or TimeOutTimer_Tick, restores the arrow.
                                TimeOutTimer.Start();
                            }
                            else
                            {
                                txtVersionNo.Text = "Upgrade failed";
                                Mouse.OverrideCursor = Cursors.Arrow;
                            }
                        }
                        else if (result == MessageBoxResult.No)
                        {
                            // Answering No leaves the label, cursor and file path as they were.
                            return;
                        }

                    }
                }

            }

        }

        /// <summary>
        /// System information is read only in bulk mode. The wait cursor is set before the check
        /// and restored on both paths.
        /// </summary>
        private void btnReadfromCameraSys_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            if (lblConnect.Content.ToString() != "Device is in Bulk Mode")
            {
                System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                Mouse.OverrideCursor = Cursors.Arrow;
                btnConDisconnect_InvokeClick();

            }
            else
            {
                vGETSYSTEMINFO();
                Mouse.OverrideCursor = Cursors.Arrow;
                btnConDisconnect_InvokeClick();
            }
        }

        /// <summary>
        /// Only stores the chosen path; all checks on it happen in btnSWUpgrade_Click. The filter
        /// limits the dialog to *.dfu names.
        /// </summary>
        private void btnSWBrowse_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;

            System.Windows.Forms.OpenFileDialog OpenFiledlg = new System.Windows.Forms.OpenFileDialog();
            OpenFiledlg.Title = "Open Camera.dfu file";
            OpenFiledlg.Filter = "DFU Files|*.dfu";
            OpenFiledlg.InitialDirectory = @"C:\";
            // The Windows Forms dialog returns DialogResult, so only OK copies the path; a cancel
            // keeps the previous text.
            if (OpenFiledlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtFilepath.Text = OpenFiledlg.FileName;
            }
            btnConDisconnect_InvokeClick();
        }

        private void checkBox4_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// GetProcessesByName includes this process, so a count above 1 means another process with
        /// the same name is running.
        /// </summary>
        public void vCheckForExistingInstance()
        {
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                System.Windows.Forms.MessageBox.Show("Another Instance of EU Tool is already running", "Multiple Instances Forbidden", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Environment.Exit ends the process at once with exit code 0.
                System.Environment.Exit(0);
                Application.Current.Shutdown();


            }
        }

        /// <summary>
        /// Queries bulk-mode and DFU presence, then sets the label, button colour, groupBox1 and
        /// version text to match. Bulk mode wins if both report true, and in bulk mode it also
        /// reads the software version and the whole configuration.
        /// </summary>
        private void cameraConnect()
        {
            // Both queries run before the try block, so an exception from either one goes to the
            // caller.
            bool bConnected = Zenteno_Comm1.USB_Attached();
            bool bDFUMode = Zenteno_SWupgrade.Device_Present(SWupgrade.STELLARIS_DFU_DEVICEID);
            try
            {
                // The file path and version are cleared on every call, so each reconnect needs a
                // fresh file selection before an upgrade.
                txtFilepath.Text = String.Empty;
                txtVersionNo.Text = String.Empty;
                if (!bConnected && !bDFUMode)
                {
                    // gflgconnect turns the hiding of config controls into a one-time skip: it is
                    // cleared here and the controls stay as they were.
                    if (gflgconnect)
                    {
                        gflgconnect = false;
                    }
                    else
                    {
                        vInvisbleConfigControls();
                    }
                    lblConnect.Content = "Disconnected";
                    btnConDisconnect.Background = System.Windows.Media.Brushes.DarkRed;
                    groupBox1.IsEnabled = false;
                }
                else if (bConnected)
                {
                    groupBox1.IsEnabled = true;
                    lblConnect.Content = "Device is in Bulk Mode";
                    btnConDisconnect.Background = System.Windows.Media.Brushes.DarkGreen;
                    // Read before ReadFromCameraConfig because canSetBackLight, called while the
                    // EOL table is shown, matches txtVersionNo against the settings.
                    txtVersionNo.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_SW_VER, 8);
                    ReadFromCameraConfig();
                }
                else if (bDFUMode)
                {
                    groupBox1.IsEnabled = false;
                    lblConnect.Content = "Device is in DFU Mode";
                    btnConDisconnect.Background = System.Windows.Media.Brushes.DarkGreen;
                    // In DFU mode the version box shows a fixed text, and the configuration is
                    // neither read nor editable.
                    txtVersionNo.Text = "DFU mode";
                }
            }
            catch (Exception ex)
            {
                // Errors from the version read or the configuration read are shown with the WPF
                // message box; the label keeps whatever was set before the failure.
                System.Windows.MessageBox.Show(ex.Message, "Camera EU Tool", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds the user table and writes it to the USER area. Only when that write succeeds does
        /// configParamSet send the shutdown and volume values and restart the camera.
        /// </summary>
        private void SendToCameraEU()
        {
            bool flgsetcalibcfg = false;
            try
            {
                if (lblConnect.Content.ToString() == "Device is in Bulk Mode")
                {
                    // Must run before SetCamera_Config: it re-reads the EOL table into configTable
                    // and may rewrite it, then overwrites the flags with the checkbox states.
                    vsetconfigfeatures();
                    flgsetcalibcfg = Zenteno_Comm1.SetCamera_Config(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_USER, configTable);
                    if (flgsetcalibcfg)
                        configParamSet();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Requires bulk mode and a non-empty shutdown value of at least 60. It copies the shutdown
        /// text and the volume label into configParams and restarts the camera when the write
        /// succeeds. The 5000 upper limit is checked by btnSendtoCameraConfig_Click before this
        /// runs.
        /// </summary>
        public void configParamSet()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (lblConnect.Content.ToString() != "Device is in Bulk Mode")
                {
                    System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                if (txtAutoShutdownConfig.Text == String.Empty)
                {
                    System.Windows.MessageBox.Show("Please do not leave any textbox empty", "Camera EU Tool", MessageBoxButton.OK, MessageBoxImage.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                // Non-numeric text makes Convert.ToInt32 throw, and the catch at the end shows the
                // exception message.
                if (Convert.ToInt32(txtAutoShutdownConfig.Text) < 60) // Restrict Auto shutdown timer to 60 seconds min.
                {
                    System.Windows.Forms.MessageBox.Show("Autoshutdown value should be greater than or equal to 60 seconds", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                configParams.AutoShutDown = Convert.ToInt32(txtAutoShutdownConfig.Text);
                // The volume comes from the label text, which slider1_ValueChanged and
                // configParamRead keep as an integer string.
                configParams.DefaultVolume = Convert.ToInt32(txtDefaultVol1.Content);


                if (Zenteno_Comm1.ConfigParamSet(configParams))
                {
                    // After a successful write the camera restarts; the wait cursor set above is
                    // left for the caller to restore.
                    Zenteno_Comm1.Restart_Camera();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Parameters not configured successfully.", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Cursor = Cursors.Arrow;
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Returns true when any appSettings key containing FrmwrWithBtnBkLt has a value that
        /// occurs in the displayed software version. Keys such as FrmwrWithBtnBkLt1 and
        /// FrmwrWithBtnBkLt2 would both be checked. No settings or no match gives false, and so
        /// does a configuration read error after its message.
        /// </summary>
        public bool canSetBackLight()
        {
            try
            {
                NameValueCollection settings = ConfigurationManager.AppSettings;
                if (settings.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < settings.Count; i++)
                {
                    // Key match is a substring test, so the loop checks every key whose name
                    // contains the marker, not only one with that exact name.
                    if (settings.GetKey(i).Contains("FrmwrWithBtnBkLt"))
                    {
                        // settings[i] is the value at the same index as GetKey(i). The first match
                        // returns at once.
                        if (txtVersionNo.Text.Contains(settings[i]))
                            return true;
                    }
                }
                return false;
            }
            catch (ConfigurationErrorsException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// If the EOL table reports backlight, InstAlert or MaritimeRed as disabled, it enables
        /// InstAlert and MaritimeRed, plus backlight when canSetBackLight allows, and writes the
        /// EOL table back. It then rewrites configTable's user flags from the checkboxes: each
        /// starts false except backlight, which starts true, and its checkbox then switches it.
        /// </summary>
        public void vsetconfigfeatures()
        {
            if (Zenteno_Comm1.GetCamera_Config(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_EOL, ref configTable))
            {
                // A single "false" among the three flags is enough to trigger the EOL rewrite. Any
                // other string, "true" included, leaves the EOL table alone.
                if (configTable.strButtonBackLight == "false" || configTable.strInstAlert == "false" || configTable.strMaritimeRed == "false")
                {
                    configTable.strInstAlert = "true";
                    configTable.strMaritimeRed = "true";
                    if (canSetBackLight())
                        configTable.strButtonBackLight = "true";
                    Zenteno_Comm1.SetCamera_Config(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_EOL, configTable);
                }
            }
            // These lines run whether or not the EOL read succeeded, because configTable is reused
            // as the user table that SendToCameraEU writes next.
            configTable.strAutoShutDown = "false";
            configTable.strAcoustic = "false";
            configTable.strMaritimeRed = "false";
            configTable.strInstAlert = "false";
            // Backlight defaults to on and is turned off only by an explicitly unchecked box. The
            // other flags turn on only when their box is checked, so an indeterminate box leaves
            // each flag at its default.
            configTable.strButtonBackLight = "true";

            if (chkAutoshutdown.IsChecked == true) configTable.strAutoShutDown = "true";

            if (chkAcoustic.IsChecked == true) configTable.strAcoustic = "true";
            if (chkButtonBackLight.IsChecked == false) configTable.strButtonBackLight = "false";
            if (chkInstAlert.IsChecked == true) configTable.strInstAlert = "true";
            if (chkRedHot.IsChecked == true) configTable.strMaritimeRed = "true";
        }

        /// <summary>
        /// ASCIIEncoding writes one byte per character and replaces any character above 127 with
        /// '?'.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public void OnDeviceChange(System.Windows.Forms.Message m)
        {
        }

        /// <summary>
        /// Returns null instead of throwing when param is null or the range runs past its end; for
        /// example, Mid("abc", 7, 8) returns null.
        /// </summary>
        public static string Mid(string param, int startindex, int length)
        {
            try //return substring from startindex for length specified
            {
                return param.Substring(startindex, length);
            }
            catch (Exception)     //if error then return null
            {
                return null;

            }


        }

        /// <summary>
        /// Fills the system-information fields from separate USB queries. Any failure, including a
        /// marker missing from a reply, lands in one catch with a generic message, and fields
        /// filled before the failure keep their values.
        /// </summary>
        private void vGETSYSTEMINFO()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                vClearsysteminfo();
                // DoEvents redraws the cleared fields before the 400 ms pause and the USB reads
                // block the UI thread.
                DoEvents();
                Thread.Sleep(400);
                //Get Other SW details fromtable
                string SWTableInfo = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_VERSION_NUMBER, 16);
                // The firmware part is everything after the first "k", and the software part is
                // everything before the first "b". For "12b3k45", s1 = 5 and s2 = 2, giving "45"
                // and "12". With no "k", IndexOf gives -1, s1 = 0 and the whole string is used.
                int s1 = (SWTableInfo.IndexOf("k") + 1);
                int s2 = (SWTableInfo.Length) - s1;
                // With no "b" the length is -1, and Substring throws at txtTSV, which sends
                // control to the catch.
                int length = (SWTableInfo.IndexOf("b"));

                txtTPN.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_PART_NUMBER, 42);
                // Cut at the first "^". If there is none, IndexOf gives -1 and Remove throws.
                txtTPN.Text = txtTPN.Text.Remove(txtTPN.Text.IndexOf("^"));
                txtTSN.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_SERIAL_NUMBER, 8);
                // Padded to at least seven digits; for example, "1234" becomes "0001234", and
                // longer values are left as they are.
                txtTSN.Text = txtTSN.Text.PadLeft(7, '0');

                txtHPN.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_ZENTENO_PART_NUMBER, 42);
                // Trimmed at the first NUL character. A reply without one makes Remove throw,
                // which sends control to the catch.
                txtHPN.Text = txtHPN.Text.Remove(txtHPN.Text.IndexOf("\0"));

                txtSerial.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_READ_ZENTENO_SERIALNUMBER, 8);
                txtSerial.Text = txtSerial.Text.Remove(txtSerial.Text.IndexOf("\0"));

                txtTFV.Text = SWTableInfo.Substring(s1, s2);
                txtTSV.Text = SWTableInfo.Substring(0, length);
                // Copies the application version that cameraConnect already read instead of
                // querying it again.
                txtHSAV.Text = txtVersionNo.Text;
                txtCD.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_CONFIGURATION_DATE, 8);
                txtHSBV.Text = Zenteno_Comm1.GetCamera_Info(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GET_BOOTLOADER_VER, 8);

                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show("Error in getting System info", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Blanks all nine system-information fields so stale values are not shown during a new
        /// read.
        /// </summary>
        private void vClearsysteminfo()
        {
            txtSerial.Text = "";
            txtTSN.Text = "";
            txtTPN.Text = "";
            txtHPN.Text = "";
            txtTSV.Text = "";
            txtTFV.Text = "";
            txtHSBV.Text = "";
            txtHSAV.Text = "";
            txtCD.Text = "";
        }

        /// <summary>
        /// Closes the USB device. The catch rethrows unchanged, so any failure reaches the caller.
        /// </summary>
        private void Shutdown()
        {
            try
            {
                Zenteno_Comm1.Close_Device();
            }
            catch (Exception)
            {
                throw;
            }
        }


        //To Exit on close with x
        private void Window1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Applied again on every activation, because while swUpgrade is set, cameraConnect or the
        /// USB handlers may have written a different label.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            if (swUpgrade)
            {

                lblConnect.Content = "Device is in DFU Mode";
                btnConDisconnect.Background = System.Windows.Media.Brushes.DarkGreen;

            }
        }

        private void Camera_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Setting a value of 0 or 1 stores it. Any larger value moves to the next row and resets
        /// the column to 0, so VPopulateCheckbox fills two cells per row: (0,0), (0,1), (1,0),
        /// (1,1) and so on.
        /// </summary>
        public int COLVALUE
        {
            get { return bColvalue; }
            set
            {
                if (value <= (1))
                    bColvalue = value;
                else
                {
                    browvalue++;
                    bColvalue = 0;
                }
            }
        }
        /// <summary>
        /// Plain setter; changing the row does not reset the column.
        /// </summary>
        public int ROWVALUE
        {
            get { return browvalue; }
            set { browvalue = value; }
        }

        /// <summary>
        /// Places the element at the current cell and then advances. Incrementing column 1 to 2
        /// goes through the COLVALUE setter and wraps to the next row.
        /// </summary>
        private void VPopulateCheckbox(UIElement Element)
        {
            Grid.SetRow(Element, ROWVALUE);
            Grid.SetColumn(Element, COLVALUE);
            COLVALUE++;
        }


        /// <summary>
        /// Does nothing when disconnected. Otherwise it loads the EOL table into configTable and
        /// shows it, then reads the shutdown and volume values even if the table read failed.
        /// </summary>
        private void ReadfromCameraConfigEOL()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (lblConnect.Content.ToString() == "Disconnected")
                {
                    System.Windows.Forms.MessageBox.Show("Please connect the camera", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
                if (Zenteno_Comm1.GetCamera_Config(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_EOL, ref configTable))
                {
                    DisplayCameraConfigDataEOL();
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                else
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    System.Windows.Forms.MessageBox.Show("Error retrieving config settings from camera!", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }


                // configParamRead needs bulk mode, so when the device is in DFU mode it shows its
                // own prompt here.
                configParamRead();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;

            }
        }

        /// <summary>
        /// Lays out the visible feature checkboxes. It hides everything first, then shows
        /// auto-shutdown and acoustic only when the EOL table enables them, backlight only when
        /// canSetBackLight matches the firmware version, and InstAlert and MaritimeRed always. Each
        /// box it shows takes the next grid cell.
        /// </summary>
        private void DisplayCameraConfigDataEOL()
        {
            this.Cursor = Cursors.Wait;

            // Row first, then column: the grid cursor returns to cell (0,0) so each display lays
            // the boxes out from the start.
            ROWVALUE = 0;
            COLVALUE = 0;

            //Enabling all the controls again because we disabled them while getting the env parameters and reseting it back to 
            // no state
            vEnableConfigControls();
            // After the enabled states are set, every config control is hidden; the code below
            // then shows only what the table allows.
            vInvisbleConfigControls();

            //Autoshutdown
            if (configTable.strAutoShutDown == "true")
            {
                chkAutoshutdown.Visibility = Visibility.Visible;
                VPopulateCheckbox(chkAutoshutdown);
                chkAutoshutdown.Opacity = 1;
            }
            //Acoustic
            if (configTable.strAcoustic == "true")
            {
                chkAcoustic.Visibility = Visibility.Visible;
                VPopulateCheckbox(chkAcoustic);
                chkAcoustic.Opacity = 1;
            }
            //Backlight
            if (canSetBackLight())
            {
                chkButtonBackLight.Visibility = Visibility.Visible;
                VPopulateCheckbox(chkButtonBackLight);
                chkButtonBackLight.Opacity = 1;
            }
            //Instalert Palette
            chkInstAlert.Visibility = Visibility.Visible;
            VPopulateCheckbox(chkInstAlert);
            chkInstAlert.Opacity = 1;
            //MaritimeRed Pallete
            chkRedHot.Visibility = Visibility.Visible;
            VPopulateCheckbox(chkRedHot);
            chkRedHot.Opacity = 1;



            // IsChecked still holds the state from before this read. DisplayCameraConfigDataEU
            // sets the new states afterwards.
            if (chkAcoustic.IsChecked == true)
            {
                if (chkAcoustic.Visibility == Visibility.Visible)
                {
                    txtDefaultVol1.Visibility = Visibility.Visible;
                    lbl0.Visibility = Visibility.Visible;
                    lbl10.Visibility = Visibility.Visible;
                    sldDefaultVol1.Visibility = Visibility.Visible;
                    lbldefvol.Visibility = Visibility.Visible;
                }
            }

            // The shutdown inputs are shown only when that feature is both enabled in the EOL
            // table and currently checked.
            if (chkAutoshutdown.IsChecked == true)
            {
                if (chkAutoshutdown.Visibility == Visibility.Visible)
                {
                    txtAutoShutdownConfig.Visibility = Visibility.Visible;
                    lblAutoSDsec.Visibility = Visibility.Visible;
                    lblAutoShutdown.Visibility = Visibility.Visible;
                }
            }
            // Hides the zoom, black-hot and colour controls again. The feature checkboxes and
            // their inputs keep the visibility set above.
            vInvisConfigCntrols_Except();
        }

        /// <summary>
        /// Reads the shutdown seconds and default volume into configParams and copies them to the
        /// text box, the volume label and the slider. It needs bulk mode; a failed read or an
        /// exception shows the same message.
        /// </summary>
        public void configParamRead()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                if (lblConnect.Content.ToString() != "Device is in Bulk Mode")
                {
                    System.Windows.Forms.MessageBox.Show("Please connect the camera in Bulk mode", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                if (Zenteno_Comm1.ConfigParamGet(ref configParams))
                {
                    txtAutoShutdownConfig.Text = configParams.AutoShutDown.ToString();
                    txtDefaultVol1.Content = configParams.DefaultVolume.ToString();
                    // The slider value is taken back from the label string written on the line
                    // above.
                    sldDefaultVol1.Value = Convert.ToInt32(txtDefaultVol1.Content);

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("An error has occured retrieving Autoshutdown / Volume parameters.", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("An error has occured retrieving Autoshutdown / Volume parameters.", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Mouse.OverrideCursor = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Loads the USER table into configTable and copies its flags to whether each checkbox is
        /// checked. Visibility is left to the EOL pass.
        /// </summary>
        private void ReadfromCameraConfigEU()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                if (lblConnect.Content.ToString() == "Disconnected")
                {
                    System.Windows.Forms.MessageBox.Show("Please connect the camera", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
                if (Zenteno_Comm1.GetCamera_Config(NorvoMex.FirmwareDLLs.ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_USER, ref configTable))
                {
                    DisplayCameraConfigDataEU();
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                else
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    System.Windows.Forms.MessageBox.Show("Error retrieving config settings from camera!", "Camera EU Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "VALVOBEX - Camera", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;

            }
        }

        /// <summary>
        /// Maps each user flag to its checkbox: exactly the string "true" checks the box, and
        /// anything else, including null, unchecks it.
        /// </summary>
        private void DisplayCameraConfigDataEU()
        {
            //Autoshutdown

            if (configTable.strAutoShutDown == "true")
            {
                chkAutoshutdown.IsChecked = true;
            }
            else
            {
                chkAutoshutdown.IsChecked = false;
            }
            //Acoustic
            if (configTable.strAcoustic == "true")
            {
                chkAcoustic.IsChecked = true;
            }
            else
            {
                chkAcoustic.IsChecked = false;
            }
            //Backlight
            if (configTable.strButtonBackLight == "true")
            {
                chkButtonBackLight.IsChecked = true;
            }
            else
            {
                chkButtonBackLight.IsChecked = false;
            }

            //Instalert Palette
            if (configTable.strInstAlert == "true")
            {
                chkInstAlert.IsChecked = true;
            }
            else
            {
                chkInstAlert.IsChecked = false;
            }

            //MaritimeRed Pallete
            if (configTable.strMaritimeRed == "true")
            {
                chkRedHot.IsChecked = true;
            }
            else
            {
                chkRedHot.IsChecked = false;
            }
        }

        /// <summary>
        /// While InstAlert is shown, clears every other palette checkbox and disables all five
        /// colour combos, so InstAlert stays the only palette selected.
        /// </summary>
        private void InstAlertHandle(object sender, RoutedEventArgs e)
        {
            if (chkInstAlert.Visibility == Visibility.Visible)
            {
                chkcolor1.IsChecked = false;
                chkcolor2.IsChecked = false;
                chkColor3.IsChecked = false;
                chkColor4.IsChecked = false;
                chkColor5.IsChecked = false;
                chkblackhot.IsChecked = false;
                chkRedHot.IsChecked = false;
                cmbColour1.IsEnabled = false;
                cmbColour2.IsEnabled = false;
                cmbColor3.IsEnabled = false;
                cmbColor4.IsEnabled = false;
                cmbColor5.IsEnabled = false;
            }
        }

        /// <summary>
        /// The visibility test guards an empty block, so unchecking InstAlert changes nothing here.
        /// </summary>
        private void UnChkInstAlertHandle(object sender, RoutedEventArgs e)
        {
            if (chkInstAlert.Visibility == Visibility.Visible)
            {
            }
        }

        /// <summary>
        /// Hides the default-volume controls, but only while the acoustic checkbox is shown. While
        /// it is hidden, the volume controls stay as vInvisbleConfigControls left them.
        /// </summary>
        private void AcousticHandle(object sender, RoutedEventArgs e)
        {
            if (chkAcoustic.Visibility == Visibility.Visible)
            {
                lbldefvol.Visibility = Visibility.Hidden;
                sldDefaultVol1.Visibility = Visibility.Hidden;
                lbl0.Visibility = Visibility.Hidden;
                lbl10.Visibility = Visibility.Hidden;
                txtDefaultVol1.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the five default-volume controls, under the same visibility guard as
        /// AcousticHandle.
        /// </summary>
        private void ChkAcousticHandle(object sender, RoutedEventArgs e)
        {
            if (chkAcoustic.Visibility == Visibility.Visible)
            {
                lbldefvol.Visibility = Visibility.Visible;
                sldDefaultVol1.Visibility = Visibility.Visible;
                lbl0.Visibility = Visibility.Visible;
                lbl10.Visibility = Visibility.Visible;
                txtDefaultVol1.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the shutdown text box and its two labels, but only while the auto-shutdown
        /// checkbox is shown.
        /// </summary>
        private void AutoshutdownHandle(object sender, RoutedEventArgs e)
        {
            if (chkAutoshutdown.Visibility == Visibility.Visible)
            {
                txtAutoShutdownConfig.Visibility = Visibility.Hidden;
                lblAutoSDsec.Visibility = Visibility.Hidden;
                lblAutoShutdown.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the shutdown text box and its two labels, under the same guard as
        /// AutoshutdownHandle.
        /// </summary>
        private void ChkAutoshutdownHandle(object sender, RoutedEventArgs e)
        {
            if (chkAutoshutdown.Visibility == Visibility.Visible)
            {
                txtAutoShutdownConfig.Visibility = Visibility.Visible;
                lblAutoSDsec.Visibility = Visibility.Visible;
                lblAutoShutdown.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Unchecks InstAlert and enables the combo of each visible colour checkbox that is
        /// checked. Combos of unchecked or hidden colours keep their current state.
        /// </summary>
        private void DisableInst(object sender, RoutedEventArgs e)
        {
            chkInstAlert.IsChecked = false;
            if (chkcolor1.Visibility == Visibility.Visible)
            {
                if (chkcolor1.IsChecked == true)
                {
                    cmbColour1.IsEnabled = true;
                }
            }
            if (chkcolor2.Visibility == Visibility.Visible)
            {
                if (chkcolor2.IsChecked == true)
                {
                    cmbColour2.IsEnabled = true;
                }
            }
            if (chkColor3.Visibility == Visibility.Visible)
            {
                if (chkColor3.IsChecked == true)
                {
                    cmbColor3.IsEnabled = true;
                }
            }

            if (chkColor4.Visibility == Visibility.Visible)
            {
                if (chkColor4.IsChecked == true)
                {
                    cmbColor4.IsEnabled = true;
                }
            }
            if (chkColor5.Visibility == Visibility.Visible)
            {
                if (chkColor5.IsChecked == true)
                {
                    cmbColor5.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Makes InstAlert clickable again and disables the combo of each visible, unchecked
        /// colour. Checked colours keep their combos.
        /// </summary>
        private void EnableInst(object sender, RoutedEventArgs e)
        {
            chkInstAlert.IsEnabled = true;
            if (chkcolor1.Visibility == Visibility.Visible)
            {
                if (chkcolor1.IsChecked == false)
                {
                    cmbColour1.IsEnabled = false;
                }
            }
            if (chkcolor2.Visibility == Visibility.Visible)
            {
                if (chkcolor2.IsChecked == false)
                {
                    cmbColour2.IsEnabled = false;
                }
            }
            if (chkColor3.Visibility == Visibility.Visible)
            {
                if (chkColor3.IsChecked == false)
                {
                    cmbColor3.IsEnabled = false;
                }
            }

            if (chkColor4.Visibility == Visibility.Visible)
            {
                if (chkColor4.IsChecked == false)
                {
                    cmbColor4.IsEnabled = false;
                }
            }
            if (chkColor5.Visibility == Visibility.Visible)
            {
                if (chkColor5.IsChecked == false)
                {
                    cmbColor5.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Enables the combo of each visible, checked colour, as DisableInst does, without touching
        /// InstAlert.
        /// </summary>
        public void EnableComboBoxesOnCamConnect()
        {

            if (chkcolor1.Visibility == Visibility.Visible)
            {
                if (chkcolor1.IsChecked == true)
                {
                    cmbColour1.IsEnabled = true;
                }
            }
            if (chkcolor2.Visibility == Visibility.Visible)
            {
                if (chkcolor2.IsChecked == true)
                {
                    cmbColour2.IsEnabled = true;
                }
            }
            if (chkColor3.Visibility == Visibility.Visible)
            {
                if (chkColor3.IsChecked == true)
                {
                    cmbColor3.IsEnabled = true;
                }
            }

            if (chkColor4.Visibility == Visibility.Visible)
            {
                if (chkColor4.IsChecked == true)
                {
                    cmbColor4.IsEnabled = true;
                }
            }
            if (chkColor5.Visibility == Visibility.Visible)
            {
                if (chkColor5.IsChecked == true)
                {
                    cmbColor5.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Switches off the brightness, zoom, NFOV, colour and black-hot controls and their combos,
        /// and enables only the five feature checkboxes and the volume and shutdown inputs.
        /// </summary>
        private void vEnableConfigControls()
        {
            chkEVFBrightnessAutocontrol.IsEnabled = false;
            chk2xzoom.IsEnabled = false;
            chkNFOV.IsEnabled = false;
            chk4xzoom.IsEnabled = false;
            chkNFOV.IsEnabled = false;
            chkcolor1.IsEnabled = false;
            chkcolor2.IsEnabled = false;
            chkColor3.IsEnabled = false;
            chkColor4.IsEnabled = false;
            chkColor5.IsEnabled = false;
            cmbColour1.IsEnabled = false;
            cmbColour2.IsEnabled = false;
            cmbColor3.IsEnabled = false;
            cmbColor4.IsEnabled = false;
            cmbColor5.IsEnabled = false;
            chkblackhot.IsEnabled = false;

            chkAutoshutdown.IsEnabled = true;
            chkAcoustic.IsEnabled = true;
            chkButtonBackLight.IsEnabled = true;
            chkInstAlert.IsEnabled = true;
            chkRedHot.IsEnabled = true;
            lbldefvol.IsEnabled = true;
            sldDefaultVol1.IsEnabled = true;
            lbl0.IsEnabled = true;
            lbl10.IsEnabled = true;
            txtDefaultVol1.IsEnabled = true;
            lblAutoShutdown.IsEnabled = true;
            lblAutoSDsec.IsEnabled = true;
            txtAutoShutdownConfig.IsEnabled = true;
        }

        /// <summary>
        /// Hides every config control, including the feature checkboxes. It is used when no device
        /// is found and at the start of each EOL display.
        /// </summary>
        private void vInvisbleConfigControls()
        {
            chkEVFBrightnessAutocontrol.Visibility = Visibility.Hidden;
            chkAutoshutdown.Visibility = Visibility.Hidden;
            chkAcoustic.Visibility = Visibility.Hidden;
            chkButtonBackLight.Visibility = Visibility.Hidden;
            chk2xzoom.Visibility = Visibility.Hidden;
            chkInstAlert.Visibility = Visibility.Hidden;
            chk4xzoom.Visibility = Visibility.Hidden;
            chkNFOV.Visibility = Visibility.Hidden;
            chkblackhot.Visibility = Visibility.Hidden;
            chkRedHot.Visibility = Visibility.Hidden;
            chkcolor1.Visibility = Visibility.Hidden;
            chkcolor2.Visibility = Visibility.Hidden;
            chkColor3.Visibility = Visibility.Hidden;
            chkColor4.Visibility = Visibility.Hidden;
            chkColor5.Visibility = Visibility.Hidden;
            cmbColour1.Visibility = Visibility.Hidden;
            cmbColour2.Visibility = Visibility.Hidden;
            cmbColor3.Visibility = Visibility.Hidden;
            cmbColor4.Visibility = Visibility.Hidden;
            cmbColor5.Visibility = Visibility.Hidden;

            lbldefvol.Visibility = Visibility.Hidden;
            sldDefaultVol1.Visibility = Visibility.Hidden;
            lbl0.Visibility = Visibility.Hidden;
            lbl10.Visibility = Visibility.Hidden;
            txtDefaultVol1.Visibility = Visibility.Hidden;
            txtAutoShutdownConfig.Visibility = Visibility.Hidden;
            lblAutoSDsec.Visibility = Visibility.Hidden;
            lblAutoShutdown.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Hides only the zoom, NFOV, black-hot and colour controls, leaving the feature checkboxes
        /// and their inputs visible or hidden as before.
        /// </summary>
        private void vInvisConfigCntrols_Except()
        {
            chk2xzoom.Visibility = Visibility.Hidden;
            chkNFOV.Visibility = Visibility.Hidden;
            chk4xzoom.Visibility = Visibility.Hidden;
            chkNFOV.Visibility = Visibility.Hidden;
            chkblackhot.Visibility = Visibility.Hidden;
            chkcolor1.Visibility = Visibility.Hidden;
            chkcolor2.Visibility = Visibility.Hidden;
            chkColor3.Visibility = Visibility.Hidden;
            chkColor4.Visibility = Visibility.Hidden;
            chkColor5.Visibility = Visibility.Hidden;
            cmbColour1.Visibility = Visibility.Hidden;
            cmbColour2.Visibility = Visibility.Hidden;
            cmbColor3.Visibility = Visibility.Hidden;
            cmbColor4.Visibility = Visibility.Hidden;
            cmbColor5.Visibility = Visibility.Hidden;
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Convert.ToInt32 rounds the slider's double to the nearest integer, with halves going
            // to the even value: 4.5 gives "4" and 5.5 gives "6".
            txtDefaultVol1.Content = Convert.ToInt32(sldDefaultVol1.Value).ToString(); 
        }

        private void txtAutoShutdownConfig_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Only asks the camera to enter upgrade mode. Unlike btnSWUpgrade_Click, it leaves the
        /// label, colours and file selection unchanged.
        /// </summary>
        private void btnDFUmode_Click(object sender, RoutedEventArgs e)
        {
            Zenteno_Comm1.Enter_Software_Upgrade_Mode();
        }

        private void btnConDisconnect_Click(object sender, RoutedEventArgs e)
        {
            // To make the disconnect text blink.
            if (btnConDisconnect.Focusable == true)
                btnConDisconnect.Focus();
        }

        // Activating button click.
        private void btnConDisconnect_InvokeClick()
        {
            // The null check covers calls that arrive before the button exists.
            if (btnConDisconnect != null)
            {
                var buttonPeer = new ButtonAutomationPeer(btnConDisconnect);
                // On a ButtonAutomationPeer, the Invoke pattern gives a provider whose Invoke
                // raises the button's Click, so btnConDisconnect_Click runs just as it would for a
                // user click.
                var invokeProv = buttonPeer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invokeProv.Invoke();
            }
        }

        private void TabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // To make the disconnect text blink.
            btnConDisconnect_InvokeClick();

        }

        private void chkEVFBrightnessAutocontrol_Checked(object sender, RoutedEventArgs e)
        {

        }
    }

}
