// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Globalization;

namespace PWLib.SDK
{
    /// <summary>
    /// Reads the mount-control server's status page, whose lines are key=value.
    /// </summary>
    public class Pwi4Comm
    {
        public int ServerTimeoutMsec { get; set; } = 2000;

        public Pwi4Status GetStatus()
        {
            var request = (HttpWebRequest)WebRequest.Create("http://localhost:8220/status");
            request.Timeout = ServerTimeoutMsec;
            request.ReadWriteTimeout = ServerTimeoutMsec;

            var values = new Dictionary<string, string>();
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                        values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }

            return new Pwi4Status
            {
                Mount = new Pwi4Status.MountStatus
                {
                    IsConnected = bool.Parse(values["mount.is_connected"]),
                    AltitudeDegs = double.Parse(values["mount.altitude_degs"], CultureInfo.InvariantCulture),
                },
            };
        }
    }

    public class Pwi4Status
    {
        public MountStatus Mount { get; set; }

        public class MountStatus
        {
            public bool IsConnected { get; set; }
            public double AltitudeDegs { get; set; }
        }
    }
}
