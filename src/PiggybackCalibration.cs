using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PWLib.Maths;

namespace PiggybackControl
{
    class PiggybackCalibration
    {
        /// <summary>
        /// A list of altitude/piggyback position points gathered during calibration
        /// </summary>
        public List<PiggybackCalibrationPoint> Points = new List<PiggybackCalibrationPoint>();

        /// <summary>
        /// Every change to the point list refits the curve, so GetPiggybackPositionCounts always
        /// reflects the current points.
        /// </summary>
        public void AddPoint(double telescopeAltDegs, double piggybackPosCounts)
        {
            Points.Add(new PiggybackCalibrationPoint()
            {
                TelescopeAltitudeDegs = telescopeAltDegs,
                PiggybackPositionCounts = piggybackPosCounts,
                UtcTimestamp = DateTime.UtcNow
            });

            UpdateFit();
        }

        public void Clear()
        {
            Points.Clear();
            UpdateFit();
        }

        public void DeleteIndex(int index)
        {
            Points.RemoveAt(index);
            UpdateFit();
        }

        public double GetPiggybackPositionCounts(double altDegs)
        {
            // Zero is returned when there are no points, since no fit exists yet.
            if (Points.Count == 0)
            {
                // If this is the case, there isnt a valid calibration yet
                return 0;
            }
            else
            {
                double minPosCounts = Points.Min(p => p.PiggybackPositionCounts);
                double maxPosCounts = Points.Max(p => p.PiggybackPositionCounts);

                double dPosCounts = maxPosCounts - minPosCounts;

                var result = _fitter.Evaluate(altDegs, _fitter.TermCoefficients);

                // Heavily limit the result to a sensible range.
                result = Math.Max(result, minPosCounts - 5 * dPosCounts);
                // Clamp to the observed position range widened by five times its span on each
                // side, so extrapolating far outside the calibrated altitudes cannot run away.
                // With points at 1000 and 1200 counts, dPosCounts is 200 and results stay within
                // 0 to 2200.
                result = Math.Min(result, maxPosCounts + 5 * dPosCounts);

                return result;
            }
        }

        /// <summary>
        /// Serialise the class object to a string for saving
        /// </summary>
        /// <returns></returns>
        public string ToFileString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("# AltitudeDegs, PiggybackPos, TimestampUtc");

            foreach (var p in Points)
            {
                sb.AppendLine(string.Format("{0}, {1}, {2}", 
                    PWLib.StringUtil.FormatDoubleStrict(p.TelescopeAltitudeDegs),  
                    PWLib.StringUtil.FormatDoubleStrict(p.PiggybackPositionCounts),
                    p.UtcTimestamp.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Save the calibration data to a file
        /// </summary>
        /// <param name="filename"></param>
        public void Save(string filename)
        {
            File.WriteAllText(filename, ToFileString());
        }

        /// <summary>
        /// Deserialise from a string
        /// </summary>
        /// <param name="fileString"></param>
        public void FromFileString(string fileString)
        {
            // Lines are parsed into a new list, so a parse failure part way through leaves the
            // existing points and their fit unchanged.
            var points = new List<PiggybackCalibrationPoint>();

            var sr = new StringReader(fileString);
            while (true)
            {
                var line = sr.ReadLine();

                if (line == null)
                    break;

                line = line.Trim();
                if (line == "")
                    continue;

                if (line.StartsWith("#"))
                    continue;

                // Numbers must not contain commas, since exactly three comma-separated fields are
                // required per line.
                var tks = line.Split(new char[] { ',' });

                if (tks.Length != 3)
                    throw new System.Exception("Expected 3 fields on line: " + line);

                var altDegs = PWLib.StringUtil.ParseDoubleStrict(tks[0]);
                var posCounts = PWLib.StringUtil.ParseDoubleStrict(tks[1]);
                // The timestamp is parsed with the current culture, unlike the two numeric fields,
                // and its kind is not marked as UTC.
                var ts = DateTime.Parse(tks[2]);

                points.Add(new PiggybackCalibrationPoint()
                {
                    TelescopeAltitudeDegs = altDegs,
                    PiggybackPositionCounts = posCounts,
                    UtcTimestamp = ts
                });
            }

            Points = points;
            UpdateFit();
        }

        /// <summary>
        /// Load calibration data from a file
        /// </summary>
        /// <param name="filename"></param>
        public void Load(string filename)
        {
            FromFileString(File.ReadAllText(filename));
        }

        private LeastSquares _fitter = new LeastSquares();

        private void UpdateFit()
        {
            // A fresh fitter is built each time so terms and data from the previous point set
            // never accumulate.
            _fitter = new LeastSquares();

            foreach (var p in Points)
            {
                _fitter.AddData(new double[] { p.TelescopeAltitudeDegs, p.PiggybackPositionCounts });
            }

            // The number of terms grows with the point count so the fit is never asked for more
            // coefficients than the data supports: a constant from one point, a line from two, a
            // quadratic from four, a cubic from eight.
            if (Points.Count >= 1)
                _fitter.AddTerm(new LeastSquaresTerm(x => 1));

            if (Points.Count >= 2)
                _fitter.AddTerm(new LeastSquaresTerm(x => x[0]));

            if (Points.Count >= 4)
                _fitter.AddTerm(new LeastSquaresTerm(x => x[0] * x[0]));

            if (Points.Count >= 8)
                _fitter.AddTerm(new LeastSquaresTerm(x => x[0] * x[0] * x[0]));

            _fitter.Solve();
        }
    }
}
