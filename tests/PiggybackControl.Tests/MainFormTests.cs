using System;
using System.IO;
using System.Windows.Forms;
using PWLib;
using RpmStandIn;
using Xunit;
using static PiggybackControl.Tests.TestSupport;

namespace PiggybackControl.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsWithItsTitleAndLoadsTheAutoLoadFile()
        {
            var calibrationFile = Path.Combine(Path.GetTempPath(), "start-test.rpm");
            new PiggybackCalibration().Save(calibrationFile);
            var settings = new PiggybackSettings();
            var settingsFile = Path.Combine(settings.DefaultDirectory, settings.DefaultFilename);
            // Keeps the text of the user's real settings file, which this test overwrites, so the
            // finally block can restore it, or delete the file if there was none.
            var userSettings = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            try
            {
                // The form is expected to show the autoloaded file in its title when it is built,
                // so TrySave must succeed before the form is created.
                settings.AutoLoadFile.Value = calibrationFile;
                Assert.True(settings.TrySave());
                using (var form = new PiggybackMainForm())
                    Assert.Equal("Robotic Piggyback Mount 1.3 - start-test.rpm", form.Text);
            }
            finally
            {
                if (userSettings == null)
                    File.Delete(settingsFile);
                else
                    File.WriteAllText(settingsFile, userSettings);
            }
        }

        /// <summary>
        /// A form whose IpAddress setting points at this machine, after Connect to RPM.
        /// </summary>
        static PiggybackMainForm ConnectedForm()
        {
            var form = new PiggybackMainForm();
            Field<PiggybackSettings>(form, "_settings").IpAddress.Value = "127.0.0.1";
            Handle(form, "buttonConnect_Click");
            return form;
        }

        /// <summary>
        /// Points the mount stand-in at the altitude and ticks until the form has read it.
        /// </summary>
        static void TickAtAltitude(PiggybackMainForm form, double altitudeDegs)
        {
            // The altitude arrives through status polling, so a single tick may not see it; ticks
            // repeat until _teleAltDegs matches exactly.
            Mount($"/mount/goto_alt_az?alt_degs={altitudeDegs}&az_degs=180");
            WaitFor(() =>
            {
                Handle(form, "timerRefresh_Tick");
                return Field<double>(form, "_teleAltDegs") == altitudeDegs;
            });
        }

        [Fact]
        public void AddPointRecordsTheCurrentAltitudeAndPosition()
        {
            using (new DriveStandIn())
            using (new MountServerStandIn())
            using (var form = ConnectedForm())
            {
                Mount("/mount/connect");
                Field<RoboticPiggybackController>(form, "_piggyback").SetPositionCounts(12345);
                TickAtAltitude(form, 35.5);
                // The add button must be enabled at this point, with the drive connected and an
                // altitude read.
                Assert.True(Field<Button>(form, "buttonAddCalibrationPoint").Enabled);

                Handle(form, "buttonAddCalibrationPoint_Click");

                var calibration = Field<PiggybackCalibration>(form, "_calibration");
                Assert.Equal(35.5, calibration.Points[calibration.Points.Count - 1].TelescopeAltitudeDegs);
                Assert.Equal(12345, calibration.Points[calibration.Points.Count - 1].PiggybackPositionCounts);
                // The grid shows one row per point, so its row count must follow the list.
                Assert.Equal(calibration.Points.Count, Field<DataGridView>(form, "dataGridCalibrationPoints").Rows.Count);
            }
        }

        [Fact]
        public void TrackSendsTheMotorToTheFittedPosition()
        {
            using (new DriveStandIn())
            using (new MountServerStandIn())
            using (var form = ConnectedForm())
            {
                Mount("/mount/connect");
                var calibration = Field<PiggybackCalibration>(form, "_calibration");
                // Clearing leaves only the two points below to set the fit: at 42 degrees the line
                // from (30, 10000) to (50, 30000) gives 10000 + 12 * 1000 = 22000.
                calibration.Clear();
                calibration.AddPoint(30, 10000);
                calibration.AddPoint(50, 30000);
                Field<RadioButton>(form, "radioTrack").Checked = true;

                TickAtAltitude(form, 42);
                // One more tick once the altitude is known, so the tracking update works from 42
                // degrees. The motor then needs time to get there, hence the wait.
                Handle(form, "timerRefresh_Tick");

                var rpm = Field<RoboticPiggybackController>(form, "_piggyback");
                WaitFor(() => rpm.GetPositionCounts() == 22000);
            }
        }

        [Fact]
        public void HomingFailureShowsInTheStatusText()
        {
            using (new DriveStandIn())
            using (var form = ConnectedForm())
            {
                Handle(form, "buttonFindHome_Click");
                Handle(form, "timerRefresh_Tick");
                // The script's next step fails while the drive is disconnected.
                Handle(form, "buttonDisconnect_Click");
                Handle(form, "timerRefresh_Tick");
                // Reconnecting and ticking again refreshes the status text, which must still carry
                // the failure.
                Handle(form, "buttonConnect_Click");
                Handle(form, "timerRefresh_Tick");

                Assert.Contains("Homing status: FAILED: ", Field<TextBox>(form, "textBoxStatus").Text);
            }
        }
    }
}
