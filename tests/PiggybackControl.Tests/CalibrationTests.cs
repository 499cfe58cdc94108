/*
 * Checks how PiggybackCalibration turns altitude-to-position points into a fitted position. The
 * fit's degree rises with the point count, and results are clamped to a widened range around the
 * points. Points survive a save and load through a file, and a text with a bad line leaves the
 * current points and fit unchanged. Each test builds its calibration through the Calibrate helper,
 * which calls AddPoint once per pair.
 */
using System;
using System.IO;
using Xunit;

namespace PiggybackControl.Tests
{
    public class CalibrationTests
    {
        /// <summary>
        /// Arguments come as altitude, position pairs, so the count must be even; with an odd count
        /// the loop reads one element past the end.
        /// </summary>
        static PiggybackCalibration Calibrate(params double[] altitudeAndPosition)
        {
            var calibration = new PiggybackCalibration();
            for (int i = 0; i < altitudeAndPosition.Length; i += 2)
                calibration.AddPoint(altitudeAndPosition[i], altitudeAndPosition[i + 1]);
            return calibration;
        }

        [Fact]
        public void FitGrowsWithThePointCount()
        {
            Assert.Equal(0, new PiggybackCalibration().GetPiggybackPositionCounts(45));
            // One point gives its own position at any altitude, here 1000 at 60 degrees.
            Assert.Equal(1000, Calibrate(30, 1000).GetPiggybackPositionCounts(60), 6);
            // Two points give the line through them: 35 degrees is halfway from 30 to 40, so the
            // result is 1000 + 0.5 * 1000 = 1500.
            Assert.Equal(1500, Calibrate(30, 1000, 40, 2000).GetPiggybackPositionCounts(35), 6);
            // Points of 1000 + (alt - 40)^2: only a quadratic passes through all four.
            var quadratic = Calibrate(30, 1100, 40, 1000, 50, 1100, 60, 1400);
            // At 45 degrees the quadratic gives 1000 + (45 - 40)^2 = 1025.
            Assert.Equal(1025, quadratic.GetPiggybackPositionCounts(45), 6);
            // Three points get a line, not the quadratic: here a flat one at their mean.
            Assert.Equal(3200.0 / 3, Calibrate(30, 1100, 40, 1000, 50, 1100).GetPiggybackPositionCounts(45), 6);
        }

        [Fact]
        public void ResultIsClampedToThePointRangeWidenedByFiveSpans()
        {
            // The points span 200 counts, so the clamp allows 1000 counts beyond each end, from 0
            // to 2200. The line rises 200 per degree, giving 13200 at 90 degrees and -5000 at 0,
            // which clamp to 2200 and 0.
            var calibration = Calibrate(30, 1000, 31, 1200);
            Assert.Equal(1200 + 5 * 200, calibration.GetPiggybackPositionCounts(90), 6);
            Assert.Equal(1000 - 5 * 200, calibration.GetPiggybackPositionCounts(0), 6);
        }

        [Fact]
        public void PointsAllAtOneAltitudeGiveTheirMean()
        {
            // With no spread in altitude no slope can be found, so the result is the mean (1000 +
            // 1100 + 1200 + 1300) / 4 = 1150.
            var calibration = Calibrate(40, 1000, 40, 1100, 40, 1200, 40, 1300);
            Assert.Equal(1150, calibration.GetPiggybackPositionCounts(40), 6);
        }

        [Fact]
        public void SaveThenLoadKeepsThePoints()
        {
            // Fractional altitudes and positions show that Save and Load keep the decimals.
            var file = Path.GetTempFileName();
            Calibrate(30.125, 1000, 45.5, 2000.25).Save(file);

            var loaded = new PiggybackCalibration();
            loaded.Load(file);
            File.Delete(file);

            Assert.Equal(2, loaded.Points.Count);
            Assert.Equal(45.5, loaded.Points[1].TelescopeAltitudeDegs);
            Assert.Equal(2000.25, loaded.Points[1].PiggybackPositionCounts);
            // 37.8125 is halfway between 30.125 and 45.5, so the loaded line gives the value
            // halfway between 1000 and 2000.25, which is 1500.125.
            Assert.Equal(1500.125, loaded.GetPiggybackPositionCounts(37.8125), 6);
        }

        [Fact]
        public void TextWithABadLineThrowsAndKeepsTheEarlierPointsAndFit()
        {
            var calibration = Calibrate(30, 1000, 40, 2000);
            // The first data line parses but the second holds x. The asserts show that even the
            // good line is not kept, so FromFileString replaces the points only when the whole
            // text parses.
            var text = "# AltitudeDegs, PiggybackPos, TimestampUtc\n10, 5, 2026-01-01 00:00:00.000\n20, x, 2026-01-01 00:00:00.000\n";

            Assert.Throws<FormatException>(() => calibration.FromFileString(text));

            Assert.Equal(2, calibration.Points.Count);
            Assert.Equal(1500, calibration.GetPiggybackPositionCounts(35), 6);
        }
    }
}
