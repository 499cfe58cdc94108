// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PWLib.Config
{
    public class Setting<T>
    {
        public T Value { get; set; }

        public static explicit operator T(Setting<T> setting)
        {
            return setting.Value;
        }
    }

    /// <summary>
    /// Settings kept in a plain text file, one Name=Value a line.
    /// </summary>
    public class SettingsGroup
    {
        readonly Dictionary<string, Func<string>> _writers = new Dictionary<string, Func<string>>();
        readonly Dictionary<string, Action<string>> _readers = new Dictionary<string, Action<string>>();

        public string DefaultFilename { get; set; }
        public string DefaultDirectory { get; set; }

        string FilePath { get { return Path.Combine(DefaultDirectory, DefaultFilename); } }

        protected void Add<T>(ref Setting<T> setting, string name, T defaultValue)
        {
            var added = setting = new Setting<T> { Value = defaultValue };
            _writers[name] = () => Convert.ToString(added.Value, CultureInfo.InvariantCulture);
            _readers[name] = text => added.Value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A missing file keeps the defaults.
        /// </summary>
        public void Load()
        {
            if (!File.Exists(FilePath))
                return;

            foreach (var line in File.ReadAllLines(FilePath))
            {
                int split = line.IndexOf('=');
                if (split > 0 && _readers.TryGetValue(line.Substring(0, split).Trim(), out var read))
                    read(line.Substring(split + 1));
            }
        }

        public bool TrySave()
        {
            try
            {
                Directory.CreateDirectory(DefaultDirectory);
                File.WriteAllLines(FilePath, _writers.Select(w => w.Key + "=" + w.Value()));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
