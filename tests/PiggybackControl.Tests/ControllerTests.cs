using System;
using System.Threading;
using PWLib.Scripting;
using RpmStandIn;
using Xunit;
using static PiggybackControl.Tests.TestSupport;

namespace PiggybackControl.Tests
{
    public class ControllerTests : IDisposable
    {
        readonly DriveStandIn _drive = new DriveStandIn();
        readonly RoboticPiggybackController _rpm = new RoboticPiggybackController();

        public ControllerTests()
        {
            _rpm.Connect("127.0.0.1");
        }

        public void Dispose()
        {
            _rpm.Disconnect();
            _drive.Dispose();
        }

        /// <summary>
        /// Takes the first step and lets the caller act on the running script, for example to
        /// cancel it. It then keeps stepping every 20 ms until Step leaves the reference null,
        /// which the loop treats as finished, and fails after 10 seconds. It returns the
        /// controller's home status text.
        /// </summary>
        string RunHomeScript(Action<YieldScript> afterFirstStep = null)
        {
            var script = new YieldScript(_rpm.FindHomeScript);
            YieldScript.Step(ref script);
            afterFirstStep?.Invoke(script);
            WaitFor(() =>
            {
                YieldScript.Step(ref script);
                return script == null;
            }, 10000);
            return _rpm.HomeStatus;
        }

        [Fact]
        public void ConnectEnablesTheMotorAndDisableEnableSwitchIt()
        {
            Assert.True(_rpm.IsConnected);
            Assert.True(_rpm.GetElmoStatus().MotorEnabled);
            _rpm.Disable();
            Assert.False(_rpm.GetElmoStatus().MotorEnabled);
            _rpm.Enable();
            Assert.True(_rpm.GetElmoStatus().MotorEnabled);
        }

        [Fact]
        public void JogMovesEachWayAndJogZeroHalts()
        {
            _rpm.Jog(100000);
            Thread.Sleep(200);
            _rpm.Jog(0);
            // After jogging forward the counter is above zero; its holding still over the next 100
            // ms shows that Jog(0) halted the motor.
            int halted = _rpm.GetPositionCounts();
            Assert.True(halted > 0);
            Thread.Sleep(100);
            Assert.Equal(halted, _rpm.GetPositionCounts());

            _rpm.Jog(-100000);
            Thread.Sleep(200);
            Assert.True(_rpm.GetPositionCounts() < halted);
        }

        [Fact]
        public void GotoReachesItsTargetAndSetPositionSetsTheCounter()
        {
            // Waits for the counter to equal the target exactly, then checks that
            // SetPositionCounts overwrites the counter without a move.
            _rpm.Goto(50000, 1000000);
            WaitFor(() => _rpm.GetPositionCounts() == 50000);
            _rpm.SetPositionCounts(-1234);
            Assert.Equal(-1234, _rpm.GetPositionCounts());
        }

        [Fact]
        public void FindHomeCompletesFromBelowAndFromPastTheSensor()
        {
            // A nonzero start lets the test show that homing resets the counter.
            _rpm.SetPositionCounts(777);
            Assert.Equal("Home complete. HM7=1", RunHomeScript());
            // The home edge set the counter to 0; the stop came a little after it.
            Assert.InRange(_rpm.GetPositionCounts(), 0, 5000);

            // Stopped past the sensor edge, so this search first moves in off it.
            Assert.Equal("Home complete. HM7=1", RunHomeScript());
            Assert.InRange(_rpm.GetPositionCounts(), 0, 5000);
        }

        [Fact]
        public void CancelStopsHoming()
        {
            // Cancelling right after the first step must end the script with this status, and the
            // counter staying put afterwards shows that the motor itself was stopped.
            Assert.Equal("Homing stopped", RunHomeScript(script => script.Cancel()));
            int stopped = _rpm.GetPositionCounts();
            Thread.Sleep(100);
            Assert.Equal(stopped, _rpm.GetPositionCounts());
        }

        [Fact]
        public void DrivingPastTheTravelLimitLatchesAFault()
        {
            _rpm.Goto(1100000, 10000000);
            WaitFor(() => _rpm.GetElmoStatus().FaultOccurred);
            Assert.False(_rpm.GetElmoStatus().MotorEnabled);
            Assert.Contains("MF=", _rpm.GetFault());
        }

        [Fact]
        public void ConnectWhereNoDriveAnswersThrows()
        {
            _drive.Dispose();
            var rpm = new RoboticPiggybackController();
            Assert.ThrowsAny<Exception>(() => rpm.Connect("127.0.0.1"));
            Assert.False(rpm.IsConnected);
        }

        [Fact]
        public void PlateAngleFollowsItsFormula()
        {
            // The plate angle is the law-of-cosines angle between the toCenter side and the side
            // of the given distance, opposite the toAxis side. It is checked to 12 decimal places
            // at two distances.
            double toCenter = Math.Sqrt(6.675 * 6.675 + 1.5 * 1.5);
            double toAxis = Math.Sqrt(0.752 * 0.752 + 1.511 * 1.511);
            foreach (var distance in new[] { 6.0, 8.0 })
            {
                var expected = Math.Acos((toCenter * toCenter + distance * distance - toAxis * toAxis) / (2 * toCenter * distance));
                Assert.Equal(expected, RoboticPiggybackController.EFDistToPlateAngle(distance), 12);
            }
        }
    }
}
