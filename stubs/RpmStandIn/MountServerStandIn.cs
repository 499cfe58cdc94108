// Stand-in for the mount-control server that Pwi4Comm reads: HTTP on 127.0.0.1:8220.
// GET /status gives its mount.* lines; /mount/connect, /mount/disconnect and
// /mount/goto_alt_az?alt_degs=A&az_degs=Z change them. The mount starts disconnected.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RpmStandIn
{
    public class MountServerStandIn : IDisposable
    {
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 8220);
        bool _isConnected;
        double _altitudeDegs;

        public MountServerStandIn()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // Stopped by Dispose.
                }

                try
                {
                    using (client)
                    using (var stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var parts = (reader.ReadLine() ?? "").Split(' ');
                        // The headers are read to the end, so closing does not reset the connection.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }

                        var status = parts.Length > 1 ? Handle(new Uri(new Uri("http://localhost"), parts[1])) : null;
                        var body = Encoding.ASCII.GetBytes(status ?? "not found\n");
                        var head = Encoding.ASCII.GetBytes((status == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
                            + $"\r\nContent-Type: text/plain\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Mount server stand-in: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Null for an unknown path.
        /// </summary>
        string Handle(Uri uri)
        {
            switch (uri.AbsolutePath)
            {
                case "/mount/connect":
                    _isConnected = true;
                    break;
                case "/mount/disconnect":
                    _isConnected = false;
                    break;
                case "/mount/goto_alt_az":
                    foreach (var pair in uri.Query.TrimStart('?').Split('&'))
                        if (pair.StartsWith("alt_degs="))
                            _altitudeDegs = double.Parse(pair.Substring(9), CultureInfo.InvariantCulture);
                    break;
                case "/status":
                    break;
                default:
                    return null;
            }
            return string.Format(CultureInfo.InvariantCulture, "mount.is_connected={0}\nmount.altitude_degs={1}\n",
                _isConnected ? "true" : "false", _altitudeDegs);
        }
    }
}
