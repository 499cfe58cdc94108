using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using PWLib.Hardware.Elmo;
using PWLib.Scripting;

using NLog;
using PWLib.Maths;

namespace PiggybackControl
{
    class RoboticPiggybackController
    {
        #region Members

        ElmoCommSession _elmo = new ElmoCommSession(null);

        /// <summary>
        /// Jog uses these only as far targets: a jog runs until stopped or until it reaches
        /// ±2,000,000 counts.
        /// </summary>
        public int MinPositionCounts { get; set; } = -2000 * 1000;
        public int MaxPositionCounts { get; set; } = +2000 * 1000;

        Logger _log = LogManager.GetCurrentClassLogger();

        #endregion


        #region Properties

        public bool IsConnected { get { return _elmo.IsConnected; } }


        string _homeStatus = "";

        #endregion


        #region Connect/Disconnect

        public void Connect(string ipAddress)
        {
            _log.Info("Connecting to RPM at " + ipAddress);

            _elmo.ConnectUdp(ipAddress, 5001);
            // The 1500 ms timeout is set after the connect, so it applies to the enable and
            // profile commands below.
            _elmo.DefaultTimeoutMsec = 1500;


            _log.Info("Enabling motor...");
            _elmo.SetValue("MO", 1);
            _elmo.SetValue("AC", 500000);
            _elmo.SetValue("DC", 500000);
            _elmo.SetValue("SD", 1000000);

            // A failed enable is only logged; Connect does not throw, so callers must check status
            // themselves.
            if (ElmoController.IsMotorEnabled(_elmo))
            {
                _log.Info("Motor enabled successfully");
            }
            else
            {
                _log.Error("Motor enable failed");
            }
        }

        public void Disconnect()
        {
            if (_elmo.IsConnected)
            {
                _log.Info("Disconnecting from RPM");

                _elmo.Disconnect();
            }
        }

        #endregion


        #region Status

        public ElmoStatusRegister GetElmoStatus()
        {
            return new ElmoStatusRegister(_elmo.GetInt("SR"));
        }

        public int GetPositionCounts()
        {
            return _elmo.GetInt("PX");
        }

        public void SetPositionCounts(int posCounts)
        {
            ElmoController.SetEncoderCounts(_elmo, posCounts);
        }

        #endregion

        #region Motion Controls

        public void Jog(int velCountsPerSec)
        {
            // Speed is always sent as a magnitude. Direction comes from which limit is the target,
            // so zero velocity targets the maximum.
            _elmo.SetValue("SP", Math.Abs(velCountsPerSec));

            int target = MaxPositionCounts;
            if (velCountsPerSec < 0)
            {
                target = MinPositionCounts;
            }

            _elmo.SetValue("PA", target);
            _elmo.SendCommand("BG");
        }


        public void Goto(int targetCounts, int velCountsPerSec)
        {
            _elmo.SetValue("SP", velCountsPerSec);
            _elmo.SetValue("PA", targetCounts);
            _elmo.SendCommand("BG");
        }

        public void Enable()
        {
            _elmo.SendCommand("MO=1");
        }

        public void Disable()
        {
            _elmo.SendCommand("MO=0");
        }

        public string GetFault()
        {
            return ElmoController.GetMotorFaultDescription(_elmo);          
        }

        #endregion


        #region Finding Home

        /// <summary>
        /// Returns -1 when the sensor already reads active, which runs the inward phase first.
        /// Returns 1 to go straight to the outward hardware home search.
        /// </summary>
        int GetHomeMoveDirection()
        {
            // See which way to move when finding home
            // By default, we want to go in until the IN1 sensor is triggered
            // But if we start with the sensor triggered, then it might think
            // we're at HM, but really should be seeking further in to find
            // the true HM edge.  To avoid that, we choose direction based
            // on the current sensor state.

            int ib17 = _elmo.GetInt("IB[17]");
            if (ib17 > 0)
            {
                // Sensor is currently active, so move in the active direciton
                return -1;
            }
            else
            {
                return 1;
            }
        }


        /// <summary>
        /// Runs in two phases, each polled once per script step. An optional inward move clears the
        /// sensor, then the drive's home search runs outward. Every exit path sets HomeStatus, and
        /// a cancel sends ST.
        /// </summary>
        public IEnumerator FindHomeScript(YieldScript  ctx)
        {
            _log.Info("Homing RPM");
            ctx.AddCancelHandler(() =>
            {
                HomeStatus = "Homing stopped";
                _elmo.SendCommand("ST"); // Stop!
            }
            );

            // Disables any home search left armed, so the inward move cannot latch a home position
            // by mistake.
            _elmo.SetValue("HM[1]", 0);

            // First, make sure we start off of the edge we want to detect.  Some of the
            // positions might start just past the sensor edge.
            // Here, we just jog in (or out) until the sensor state changes


            int moveDirection = GetHomeMoveDirection();
            int homeSpeedTicksPerSec = 50000;
            int maxSearchDistTicks;
            if (moveDirection ==  -1)
            {
                maxSearchDistTicks = 2000 * 1000;
                _elmo.SetValue("SP", homeSpeedTicksPerSec);
                var px = _elmo.GetInt("px");
                // Searches up to 2,000,000 counts in from where it starts. For example, px=100000
                // gives a target of -1900000.
                var target = px - maxSearchDistTicks;
                _elmo.SetValue("PA", target);
                _elmo.SendCommand("BG");
                HomeStatus = $"Moving in up to {maxSearchDistTicks} counts";
                while(true)
                {
                    var ib17 = _elmo.GetInt("IB[17]");
                    HomeStatus = $"Moving in, sensor={ib17}";
                    // The sensor reading 0 means the axis has left the active region, so the
                    // outward search can now see a clean edge.
                    if (ib17 == 0)
                    {
                        _elmo.SendCommand("ST");
                        HomeStatus = $"Passed home sensor";
                        break;
                    }
                    if (ElmoController.IsGotoFinished(_elmo))
                    {
                        HomeStatus =  $"Error: Failed to find home sensor after moving {maxSearchDistTicks} counts";
                        yield break;
                    }
                    if (ElmoController.IsMotorEnabled(_elmo) == false)
                    {
                        HomeStatus = $"Error: Motor disabled while trying to find home sensor";
                        yield break;
                    }
                    yield return 0;
                }
            }




            // The outward search is limited to 250,000 counts from the position where the inward
            // phase stopped, or from the start.
            maxSearchDistTicks = 250 * 1000;

            //
            // (from piggy_rack_profa2.txt, May 7, 2024)
            // '   1 = Sets the activation of the search for the physical home - 0 = Deactivated, 1 = Activated
            // '   2 = Sets the speed of the search for the physical home
            // '   3 = Sets the input of the physical home.
            // '   4 = Sets the position of the motor when the physical home is found
            // '   5 = Sets the offset distance between the physical home and the Origin. 
            // '   6 = Sets whether the drive had passed by the physical home during its search to complete the homing process.  0 = No  1 = Yes
            // '   7 = Detects the physical home during the motor search to complete the homing process and stop the motor movement as soon as is the home input is set.  0 = Not detected  1 = Detected


           // HM[1] = 1
           // HM[2] = physical home speed
           // HM[3] = home input signal (0 - 3)
           //    HM[3]= 0: The physical HOME edge is not considered -> The drive does not search physical HOME
           //    HM[3]= 1: Rising edge of the input signal defined by IN [1]
           //    HM[3]= 2: Rising edge of the input signal defined by IN[2]
           //    HM[3]= 3: Rising edge of the input signal defined by IN[3]
           //    HM[3]= 5: Falling edge of the input signal defined by IN[1]
           //    HM[3]= 6: Falling edge of the input signal defined by IN[2]
           //    HM[3]= 7: Falling edge of the input signal defined by IN[3]
           //    HM[3]= 9: Rising edge of the input signal defined by IN [4]
           //    HM[3]=10: Rising edge of the input signal defined by IN [5]
           //    HM[3]=11: Rising edge of the input signal defined by IN [6]
           //    HM[3]=13: Falling edge of the input signal defined by IN[4]
           //    HM[3]=14: Falling edge of the input signal defined by IN[5]
           //    HM[3]=15: Falling edge of the input signal defined by IN[6]


           // HM[7]  = 1 -> physical HOME found = value in HM[4]
           //             -> after position offset error (HM[5]) displacement, the motor will stop automatically (if not move onstantly)
           // HM[7]  = 0 -> failed

            int inputEdgeType = 9; // Input edge used to detect physical home switch


            // All search parameters are written before HM[1]=1 arms the search, so the drive never
            // searches with leftover values.
            _elmo.SetValue("HM[2]", 0);
            _elmo.SetValue("HM[3]", inputEdgeType);
            _elmo.SetValue("HM[4]", 0);
            _elmo.SetValue("HM[5]", 0); // error offset
          
            _elmo.SetValue("HM[1]", 1); // Enable HOME search
           
            
            _elmo.SetValue("SP", homeSpeedTicksPerSec); // Speed to seek home
            var currentPx = _elmo.GetInt("PX");
            var targetPx = currentPx + maxSearchDistTicks;
            _elmo.SetValue("PA", targetPx); // target (will stop movement at HM + offset)
            _elmo.SendCommand("BG"); // Begin homing
            
            HomeStatus = $"Moving out up to {maxSearchDistTicks} counts";


            // The first poll happens one script step after BG.
            yield return 0;

            while(true)
            {
                var hm1 = _elmo.GetInt("HM[1]"); // Gets set to zero when home is found
                // This is checked before IsGotoFinished, so a home found on the last count of the
                // move still counts as success.
                if (hm1 == 0)
                {
                    _elmo.SendCommand("ST"); // Stop!
                    var hm7 = _elmo.GetInt("HM[7]");
                    HomeStatus = $"Home complete. HM7={hm7}";

                    yield break;
                }
                if (ElmoController.IsGotoFinished(_elmo))
                {                   
                    HomeStatus = $"Error: Failed to find home sensor after moving {maxSearchDistTicks} counts";
                    yield break;
                }
                if (ElmoController.IsMotorEnabled(_elmo) == false)
                {
                    HomeStatus = $"Error: Motor disabled while trying to find home sensor";
                    yield break;
                }

                var ib17 = _elmo.GetInt("IB[17]");
                HomeStatus = $"Moving out {maxSearchDistTicks}, hm1={hm1}, in1={ib17}";
                yield return 0;
            }
        }

        /// <summary>
        /// Every assignment is logged, and the polling loops assign on each step, so the log gets
        /// one line per poll.
        /// </summary>
        public string HomeStatus
        {
            get { return _homeStatus; }
            set { _homeStatus = value; _log.Info("HOMING: " + value); }
        }

        #endregion
        #region Plate Angle Calculation
        public static double EFDistToPlateAngle(double efDistInches)
        {
            // EAFD center location directly beneath the AO mirror
            double oldEAptCenter_x_ = 1.5;
            double oldEAptCenter_y_ = 1.5;
            double oldEAptCenter_z_ = 1.5;


            // Location and angles of axes 1 & 2 of the 2-axis EAFD mount

            double EAptAxis12_x_ = 0.752;
            double EAptAxis12_y_ = 1.511;

            double thetaMin1Axis_x_ =  9.185;
            double thetaMin1Axis_y_ = thetaMin1Axis_x_;
            double thetaMin1Axis_z_ = 6.675;



            // Distance between EAFD center hole and elevation/azimuth center-of-rotation
            double thetaMin1AxisToEAptAxis12 = MathUtil.Hypot(EAptAxis12_x_, EAptAxis12_y_);
            double thetaMin1AxisToOldEAptCenter = thetaMin1AxisToEAptAxis12;

            // Distance between EAFD elevation/azimuth center-of-rotation and EAFD central hole location
            double thetaMin1AxisToEAptCenter = MathUtil.Hypot(thetaMin1Axis_z_, oldEAptCenter_z_);




            // Elevation angle subtended between elevation axis and EAFD axis
            double thetaMin1ToEAptAxis12 = Math.Acos(
            (thetaMin1AxisToEAptCenter * thetaMin1AxisToEAptCenter +
            efDistInches * efDistInches -
            thetaMin1AxisToOldEAptCenter * thetaMin1AxisToOldEAptCenter)
            /
            (2.0 * thetaMin1AxisToEAptCenter * efDistInches)
            );
            return thetaMin1ToEAptAxis12;
        }
        #endregion
    }
}
