using RpmStandIn;
using Xunit;
using static PiggybackControl.Tests.TestSupport;

namespace PiggybackControl.Tests
{
    public class Pwi4ConnectionThreadTests
    {
        [Fact]
        public void ReportsTheMountAndItsAltitudeThenItsDisconnect()
        {
            using (new MountServerStandIn())
            {
                Mount("/mount/connect");
                Mount("/mount/goto_alt_az?alt_degs=42.5&az_degs=180");
                var thread = new Pwi4ConnectionThread();
                thread.Start();

                // LastStatus stays null until a poll succeeds, hence the null-conditional.
                WaitFor(() => thread.GetLatestStatus().LastStatus?.Mount.IsConnected == true);
                Assert.Equal(42.5, thread.GetLatestStatus().LastStatus.Mount.AltitudeDegs);

                Mount("/mount/disconnect");
                WaitFor(() => thread.GetLatestStatus().LastStatus?.Mount.IsConnected == false);
            }
        }

        [Fact]
        public void WithNoServerReportsTheError()
        {
            var thread = new Pwi4ConnectionThread();
            thread.Start();
            // LastError starts as "Not started", so a change means a poll was attempted.
            WaitFor(() => thread.GetLatestStatus().LastError != "Not started");
            Assert.Null(thread.GetLatestStatus().LastStatus);
        }
    }
}
