using System;

namespace PiggybackControl
{
    /// <summary>
    /// One calibration sample pairing a main-mount altitude with the piggyback motor position
    /// recorded at it, with the UTC time it was taken.
    /// </summary>
    class PiggybackCalibrationPoint
    {
        /// <summary>
        /// The altitude of the telescope (ie, the main mount)
        /// </summary>
        public double TelescopeAltitudeDegs;

        /// <summary>
        /// The piggtyback position, in counts
        /// </summary>
        public double PiggybackPositionCounts;

        /// <summary>
        /// The time the measurement was taken.
        /// </summary>
        public DateTime UtcTimestamp;
    }
}
