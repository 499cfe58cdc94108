// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Globalization;
using System.IO;

namespace PWLib
{
    public static class StringUtil
    {
        /// <summary>
        /// Culture-invariant text that parses back to the same value.
        /// </summary>
        public static string FormatDoubleStrict(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Culture-invariant; surrounding spaces are allowed, anything else throws.
        /// </summary>
        public static double ParseDoubleStrict(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    public static class Paths
    {
        public static string ZenbeTroHomeDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ZenbeTro"); }
        }
    }
}
