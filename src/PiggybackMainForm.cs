/*
 * Keeps a motor-driven piggyback position in step with the telescope altitude, using a calibration
 * that maps altitude in degrees to motor counts. Each timer tick reads the newest telescope status
 * from the background PWI4 thread and the position and drive status from the controller. It then
 * redraws the graph and status text, re-enables buttons, and advances any running homing script.
 * In Track mode it also sends a goto to the position the calibration gives for the current
 * altitude. Calibration points are taken from the current altitude and position, shown in both the
 * grid and the graph, and loaded or saved as files.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PiggybackControl;
using PWLib.Hardware.Elmo;
using PWLib.Scripting;
using ZedGraph;
using PWLibZed;
using NLog;
using System.Text;

namespace PiggybackControl
{
    public partial class PiggybackMainForm : Form
    {
        #region Private
        readonly Logger _log = LogManager.GetLogger("RPM");
        readonly RoboticPiggybackController _piggyback = new RoboticPiggybackController();
        /// <summary>
        /// Started as the last step of the constructor; each tick reads its newest snapshot through
        /// GetLatestStatus.
        /// </summary>
        readonly Pwi4ConnectionThread _pwi4Thread = new Pwi4ConnectionThread();
        /// <summary>
        /// The three curves are created in SetupGraph, which must run before CalibrationDataToGui
        /// or ShowStatus touches them.
        /// </summary>
        LineItem _calibrationPointsLine;
        LineItem _bestFitLine;
        LineItem _positionCursor;
        PWLib.Forms.NotificationForm _notificationForm;
        PWLib.Forms.NLogForm _nlogForm;
        /// <summary>
        /// These status fields are written by GetStatus on each tick and read by ShowStatus, the
        /// tick's tracking goto and the Add point button.
        /// </summary>
        double _teleAltDegs = 0;
        int _piggybackPosCounts = 0;
        double _trackPosCounts = 0;
        string _homeStatus = "";
        /// <summary>
        /// When GetStatus catches an exception, this holds its message, and ShowStatus shows it in
        /// place of the whole status table.
        /// </summary>
        string _statusError = null;
        /// <summary>
        /// True only if the last poll saw a connected mount and an enabled, unfaulted drive; it
        /// gates both adding points and tracking.
        /// </summary>
        bool _canRpmTrackAltitude = false;
        bool _isMotorEnabled = false;
        /// <summary>
        /// Null until Find home is pressed; the tick advances it one step each time.
        /// </summary>
        YieldScript _findHomeScript;
        const string VERSION = "1.3";
        PiggybackCalibration _calibration = new PiggybackCalibration();
        PiggybackSettings _settings = new PiggybackSettings();
        /// <summary>
        /// Remembers the fault text already shown, so a lasting fault is reported once rather than
        /// on every tick; it is cleared once the drive reports no fault.
        /// </summary>
        string _lastReportedFault = null;
        #endregion

        /// <summary>
        /// SetupGraph runs before the auto-load because CalibrationDataToGui writes to the curves
        /// it creates. Settings are loaded before the auto-load path is read.
        /// </summary>
        public PiggybackMainForm()
        {
            InitializeComponent();
            SetWindowTitle();

            _nlogForm = new PWLib.Forms.NLogForm();
            PWLibForms.WinFormsThemer.ApplyTheme(_nlogForm);

            _log.Info($"Launching RPM version {VERSION}");

            SetupGraph();

            PWLibForms.WinFormsThemer.ApplyTheme(this);
            GraphTheme.ApplyDarkMode(graphPosition);

            _notificationForm = new PWLib.Forms.NotificationForm();
            PWLibForms.WinFormsThemer.ApplyTheme(_notificationForm);

            _settings.Load();
            // A null or blank path skips the auto-load. A failed load shows a message box and does
            // not stop the form from opening.
            if (_settings.AutoLoadFile.Value != null && _settings.AutoLoadFile.Value.Trim().Length > 0)
            {
                OpenCalibrationFile(_settings.AutoLoadFile.Value);
            }

            EnableDisableControls();

            _pwi4Thread.Start();
        }

        /// <summary>
        /// For example, a path ending in site.rpm makes the title end with " - site.rpm"; with no
        /// path, only the name and version are shown.
        /// </summary>
        void SetWindowTitle(string loadedFilePath = null)
        {
            var loaded = "";
            if (loadedFilePath != null)
                loaded = " - " + System.IO.Path.GetFileName(loadedFilePath);

            this.Text = $"Robotic Piggyback Mount {VERSION}" + loaded;
        }

        #region Setup

        /// <summary>
        /// Runs on every tick, so button states follow connection, motor and mode changes within
        /// one timer interval.
        /// </summary>
        void EnableDisableControls()
        {
            bool isConnected = _piggyback.IsConnected;

            buttonConnect.Enabled = !isConnected;
            buttonDisconnect.Enabled = isConnected;

            buttonEnable.Enabled = isConnected;
            buttonDisable.Enabled = isConnected;
            buttonAddCalibrationPoint.Enabled = _canRpmTrackAltitude && radioCalibrate.Checked;

            // Manual moves are blocked in Track mode, where the tick sends its own goto on every
            // cycle.
            bool canJogManually = _isMotorEnabled && !radioTrack.Checked;
            buttonJogUp.Enabled = canJogManually;
            buttonJogDown.Enabled = canJogManually;
            buttonFindHome.Enabled = canJogManually;
            buttonGoto.Enabled = canJogManually;
            buttonSetPosition.Enabled = canJogManually;

            // Stop stays usable whenever the motor is enabled, including in Track mode.
            buttonStop.Enabled = _isMotorEnabled;
        }

        /// <summary>
        /// The X axis is fixed at 0 to 90 degrees of altitude. The calibration curve shows markers
        /// only, because its line is hidden.
        /// </summary>
        void SetupGraph()
        {
            GraphPane graphPane = graphPosition.GraphPane;

            graphPane.Title.IsVisible = false;

            graphPane.XAxis.Title.Text = "Telescope altitude (degs)";
            graphPane.YAxis.Title.Text = "Piggyback position (counts)";

            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.YAxis.MajorGrid.IsVisible = true;

            graphPane.XAxis.Scale.Min = 0;
            graphPane.XAxis.Scale.Max = 90;

            _calibrationPointsLine = graphPane.AddCurve("Calibration data", null, System.Drawing.Color.Red, SymbolType.Square);
            _calibrationPointsLine.Line.IsVisible = false;

            _bestFitLine = graphPane.AddCurve("Best fit", null, System.Drawing.Color.Blue, SymbolType.None);

            _positionCursor = graphPane.AddCurve("Current position", null, System.Drawing.Color.Green, SymbolType.Square);
            // Gives the cursor its single point up front, so ShowStatus can overwrite Points[0]
            // without checking.
            _positionCursor.AddPoint(0, 0);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAddCalibrationPoint_Click(object sender, EventArgs e)
        {
            // Uses the altitude and position from the latest poll, not a fresh reading.
            AddCalibrationPoint(_teleAltDegs, _piggybackPosCounts);
        }

        private void AddCalibrationPoint(double altitudeDegs, double piggybackPos)
        {
            _log.Info($"Add calibration point: Altitude = {altitudeDegs} degs, RPM position = {piggybackPos}");

            _calibration.AddPoint(altitudeDegs, piggybackPos);

            CalibrationDataToGui();
        }

        /// <summary>
        /// Rebuilds the graph and grid from _calibration.Points in the same order, so grid row n is
        /// calibration point n. buttonDeleteCalPoint_Click relies on this.
        /// </summary>
        void CalibrationDataToGui()
        {
            // Add points to graph
            _calibrationPointsLine.Clear();
            _bestFitLine.Clear();
            dataGridCalibrationPoints.Rows.Clear();

            foreach (var point in _calibration.Points)
            {
                _calibrationPointsLine.AddPoint(
                    point.TelescopeAltitudeDegs,
                    point.PiggybackPositionCounts);

                int rowNum = dataGridCalibrationPoints.Rows.Add();
                var row = dataGridCalibrationPoints.Rows[rowNum];
                row.Cells[0].Value = point.TelescopeAltitudeDegs.ToString("0.0000");
                row.Cells[1].Value = point.PiggybackPositionCounts;
                row.Cells[2].Value = point.UtcTimestamp;
            }

            if (_calibration.Points.Count > 0)
            {
                // The best-fit range reaches twice the data span past each end and is clamped to
                // 0..90. For example, points at 30 and 40 degrees give a span of 10, so the range
                // is 10..60.
                var minFromData = _calibration.Points.Min(p => p.TelescopeAltitudeDegs);
                var maxFromData = _calibration.Points.Max(p => p.TelescopeAltitudeDegs);
                var range = maxFromData - minFromData;

                var minFromCalc = minFromData - (2 * range);
                var maxFromCalc = maxFromData + (2 * range);
                if (minFromCalc < 0)
                    minFromCalc = 0;
                if (maxFromCalc > 90)
                    maxFromCalc = 90;

                // Samples every whole degree from the start, with the upper bound excluded. For
                // example, 10..60 plots 10, 11, …, 59. With a single point the span is 0, so the
                // loop never runs and no best-fit line is drawn.
                for (var d = minFromCalc; d < maxFromCalc; d++)
                {
                    var pos = _calibration.GetPiggybackPositionCounts(d);
                    _bestFitLine.AddPoint(d, pos);
                }
            }

            // AxisChange rescales the axes to the new data, and Invalidate makes the control
            // repaint.
            graphPosition.AxisChange();
            graphPosition.Invalidate();
        }

        /// <summary>
        /// Status is read first so that the display, the button states and the tracking goto all
        /// use this tick's values.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            GetStatus();

            ShowStatus();

            EnableDisableControls();

            try
            {
                YieldScript.Step(ref _findHomeScript);
            }
            catch (Exception ex)
            {
                // A homing failure is stored in the controller's HomeStatus, and the next
                // GetStatus copies it into _homeStatus for display.
                _piggyback.HomeStatus = "FAILED: " + ex.Message;
            }

            // If tracking mode, we need to goto the tracking position each time we read status
            if (_piggyback.IsConnected && radioTrack.Checked && _canRpmTrackAltitude && _calibration.Points.Count > 0)
            {
                // The goto is sent again on every tick while tracking is allowed, with the target
                // truncated to an int. Having no calibration points skips it.
                _piggyback.Goto((int)_trackPosCounts, 32000000);
            }
        }

        private void GetStatus()
        {
            // Flags are reset at the start, so a failed or partial poll cannot leave tracking
            // allowed or an old error on screen.
            bool haveValidTeleStatus = false;
            _canRpmTrackAltitude = false;
            _statusError = null;

            Pwi4ThreadStatus status = _pwi4Thread.GetLatestStatus();

            if (status.LastStatus != null)
            {
                if (status.LastStatus.Mount.IsConnected)
                {
                    // Altitude changes only when the mount reports connected; otherwise the last
                    // value is kept.
                    _teleAltDegs = status.LastStatus.Mount.AltitudeDegs;
                    labelPwi4Status.Text = "Connected to mount";
                    haveValidTeleStatus = true;
                }
                else
                {
                    labelPwi4Status.Text = "Not connected to mount";
                }
            }
            else
            {
                labelPwi4Status.Text = "No status / not running";
            }

            // With the controller disconnected, the method returns before the position, drive
            // status and tracking target are read.
            if (!_piggyback.IsConnected)
            {
                _homeStatus = "(not connected)";
                return;
            }

            try
            {
                // An exception from any controller call here goes to the catch, which zeroes the
                // position and altitude and records the message.
                _piggybackPosCounts = _piggyback.GetPositionCounts();
                ElmoStatusRegister elmoStatus = _piggyback.GetElmoStatus();

                bool isMotorStatusOk = true;

                // Button colours reflect the enable state: green Enable when on, red Disable when
                // off. A disabled motor also counts as not OK for tracking.
                _isMotorEnabled = elmoStatus.MotorEnabled;
                if (elmoStatus.MotorEnabled)
                {
                    buttonEnable.BackColor = System.Drawing.Color.DarkGreen;
                    buttonDisable.BackColor = PWLibForms.WinFormsThemer.DefaultButtonBackColor;
                }
                else
                {
                    buttonEnable.BackColor = PWLibForms.WinFormsThemer.DefaultButtonBackColor;
                    buttonDisable.BackColor = System.Drawing.Color.Red;
                    isMotorStatusOk = false;
                }

                // Check that Elmo drive hasn't faulted
                if (elmoStatus.FaultOccurred)
                {
                    isMotorStatusOk = false;

                    string fault = _piggyback.GetFault();
                    if (fault != _lastReportedFault)
                    {
                        _lastReportedFault = fault;
                        PWLib.Notification.Error(fault);
                    }
                }
                else
                {
                    _lastReportedFault = null;
                }

                // The target is computed even outside Track mode, so the status can show the
                // distance from it.
                _trackPosCounts = _calibration.GetPiggybackPositionCounts(_teleAltDegs);

                _homeStatus = _piggyback.HomeStatus;

                _canRpmTrackAltitude = haveValidTeleStatus && isMotorStatusOk;
            }
            catch (Exception exc)
            {
                _canRpmTrackAltitude = false;
                _piggybackPosCounts = 0;
                _teleAltDegs = 0;
                _statusError = exc.Message;
            }
        }

        /// <summary>
        /// Moves the cursor to (altitude, position) and writes the status table. For example,
        /// position 120500 with target 120000 shows a distance of 500.
        /// </summary>
        private void ShowStatus()
        {
            _positionCursor.Points[0].X = _teleAltDegs;
            _positionCursor.Points[0].Y = _piggybackPosCounts;
            graphPosition.AxisChange();
            graphPosition.Invalidate();

            var sb = new StringBuilder();

            double error = _piggybackPosCounts - _trackPosCounts;

            AddStatusLine("Tele altitude (degs)", _teleAltDegs.ToString("0.00000"));
            AddStatusLine("Piggyback pos (counts)", _piggybackPosCounts);
            AddStatusLine("Tracking target (counts)", _trackPosCounts.ToString("0"));
            AddStatusLine("Dist from target (counts)", error.ToString("0"));
            AddStatusLine("Homing status", _homeStatus);
            textBoxStatus.Text = _statusError ?? sb.ToString();

            // A local function that appends to the StringBuilder declared above it, one "name:
            // value" line per call.
            void AddStatusLine(string name, object value)
            {
                sb.AppendLine($"{name}: {value}");
            }
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // A connection failure is shown as a notification with the configured address
                // rather than passed on to the caller.
                _piggyback.Connect((string)_settings.IpAddress);
            }
            catch (Exception ex)
            {
                PWLib.Notification.Error($"Unable to connect to {_settings.IpAddress.Value}: {ex.Message}");
            }
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                _piggyback.Disconnect();
            }
            catch (Exception exc)
            {
                PWLib.Notification.Error($"Error while disconnecting: {exc.Message}");
            }
        }

        /// <summary>
        /// Runs the action and turns any exception into an error notification, so failures in
        /// button handlers do not escape the event.
        /// </summary>
        private void ReportOnError(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception exc)
            {
                PWLib.Notification.Error(exc.Message);
            }
        }

        /// <summary>
        /// Jogging lasts while the button is held: mouse-down sends the velocity, and mouse-up
        /// sends Jog(0).
        /// </summary>
        private void buttonJogUp_MouseDown(object sender, MouseEventArgs e)
        {
            ReportOnError(() => { _piggyback.Jog(numericJogVelCountsPerSec.IntValue); });
        }

        private void buttonJogUp_MouseUp(object sender, MouseEventArgs e)
        {
            ReportOnError(() => { _piggyback.Jog(0); });
        }

        private void buttonJogDown_MouseDown(object sender, MouseEventArgs e)
        {
            // Down uses the same speed field as Up, negated.
            ReportOnError(() => { _piggyback.Jog(-numericJogVelCountsPerSec.IntValue); });
        }

        private void buttonJogDown_MouseUp(object sender, MouseEventArgs e)
        {
            ReportOnError(() => { _piggyback.Jog(0); });
        }

        private void buttonGoto_Click(object sender, EventArgs e)
        {
            // The jog velocity field also sets the goto speed.
            ReportOnError(() => { _piggyback.Goto(numericGotoTarget.IntValue, numericJogVelCountsPerSec.IntValue); });
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.DefaultExt = "rpm";
                dlg.Filter = "RPM calibration files (*.rpm)|*.rpm|All files|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                OpenCalibrationFile(dlg.FileName);
            }
        }

        /// <summary>
        /// If the load throws, an error box is shown and the window title is not updated.
        /// </summary>
        private void OpenCalibrationFile(string filePath)
        {
            try
            {
                _calibration.Load(filePath);
                CalibrationDataToGui();

                SetWindowTitle(filePath);
            }
            catch (Exception exc)
            {
                PWLibForms.Forms.ThemedMessageBox.ShowError("Error loading file: " + exc.Message, "Error loading file");
            }
        }

        private void saveasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = "rpm";
                dlg.Filter = "RPM calibration files (*.rpm)|*.rpm|All files|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    // A failed save shows an error box, and no other state changes.
                    _calibration.Save(dlg.FileName);
                }
                catch (Exception exc)
                {
                    PWLibForms.Forms.ThemedMessageBox.ShowError("Error saving file: " + exc.Message, "Error saving file");
                    return;
                }
            }
        }

        /// <summary>
        /// Switching to Calibrate first stops the next tick from sending a tracking goto. The
        /// cancel and Jog(0) each run in their own ReportOnError, so a failed cancel does not skip
        /// the jog stop.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            radioCalibrate.Checked = true;

            ReportOnError(() => { _findHomeScript?.Cancel(); });
            ReportOnError(() => { _piggyback.Jog(0); });
        }

        private void buttonDeleteCalPoint_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted; with nothing selected, the click does
            // nothing.
            if (dataGridCalibrationPoints.SelectedRows.Count == 0)
                return;
            var row = dataGridCalibrationPoints.SelectedRows[0];
            int index = dataGridCalibrationPoints.Rows.IndexOf(row);
            try
            {
                _calibration.DeleteIndex(index);
                CalibrationDataToGui();
            }
            catch (Exception exc)
            {
                PWLibForms.Forms.ThemedMessageBox.ShowError("Error deleting point: " + exc.Message, "");
            }
        }

        private void buttonClearAllCalPoints_Click(object sender, EventArgs e)
        {
            // Asks for confirmation; only the Delete points button clears the data.
            using (var dlg = new PWLibForms.Forms.ThemedMessageBox(true))
            {
                dlg.Message = "Delete all calibration points?";
                dlg.Caption = "Delete points";
                dlg.AddButton("Delete points", DialogResult.OK);
                dlg.AddCancelButton();
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
            }

            _calibration.Clear();
            CalibrationDataToGui();
        }

        private void buttonFindHome_Click(object sender, EventArgs e)
        {
            // Only creates the script; the timer tick carries out its steps.
            _findHomeScript = new YieldScript(_piggyback.FindHomeScript);
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ip = PWLib.Forms.InputPromptDialog.GetSingleInput("IP address:", _settings.IpAddress.Value);
            // A null answer means the prompt was cancelled, so the settings are left unchanged.
            if (ip == null)
                return;

            _settings.IpAddress.Value = ip;
            _settings.TrySave();
        }

        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _nlogForm.Show();
        }

        private void buttonSetPosition_Click(object sender, EventArgs e)
        {
            var pos = 0;
            // The prompt starts at 0. The position is only sent when the prompt returns true.
            if (PWLib.Forms.InputPromptDialog.PopulateSingleInput("Set position (counts)", ref pos))
            {
                try
                {
                    _piggyback.SetPositionCounts(pos);
                }
                catch (Exception exc)
                {
                    PWLibForms.Forms.ThemedMessageBox.ShowError($"Error setting position: {exc.Message}", "Error");
                }
            }
        }

        private void buttonEnable_Click(object sender, EventArgs e)
        {
            // Logs the request first, so the log records the attempt even if enabling throws.
            ReportOnError(() =>
            {
                _log.Info("Enabling motor");
                _piggyback.Enable();
            });
        }

        private void buttonDisable_Click(object sender, EventArgs e)
        {
            // Logs the request before sending it; any error is shown as a notification.
            ReportOnError(() =>
            {
                _log.Info("Disabling motor");
                _piggyback.Disable();
            });
        }
    }
    #endregion
}
