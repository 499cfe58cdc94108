// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NLog;

namespace PWLib.Hardware.Elmo
{
    /// <summary>
    /// Talks to an Elmo drive over UDP: one datagram a command ("PX", "PA=1000", "BG", each ended
    /// by a carriage return), one datagram a reply ("12345;", ";", or "?reason;" when refused).
    /// </summary>
    public class ElmoCommSession
    {
        readonly Logger _log;
        UdpClient _udp;

        /// <param name="log">Logs the traffic; null logs none.</param>
        public ElmoCommSession(Logger log)
        {
            _log = log;
        }

        public int DefaultTimeoutMsec { get; set; } = 1000;

        public bool IsConnected { get { return _udp != null; } }

        /// <summary>
        /// Succeeds only when the drive answers; otherwise throws and stays disconnected.
        /// </summary>
        public void ConnectUdp(string ipAddress, int port)
        {
            Disconnect();
            _udp = new UdpClient();
            try
            {
                _udp.Connect(ipAddress, port);
                GetInt("SR");
            }
            catch (Exception)
            {
                Disconnect();
                throw;
            }
        }

        public void Disconnect()
        {
            _udp?.Close();
            _udp = null;
        }

        public void SetValue(string name, int value)
        {
            Query($"{name}={value}");
        }

        public int GetInt(string query)
        {
            return int.Parse(Query(query));
        }

        public void SendCommand(string command)
        {
            Query(command);
        }

        string Query(string command)
        {
            if (_udp == null)
                throw new InvalidOperationException("Not connected to the drive");

            // A reply that arrived after its command timed out would answer the wrong command.
            while (_udp.Available > 0)
            {
                IPEndPoint stale = null;
                _udp.Receive(ref stale);
            }

            var request = Encoding.ASCII.GetBytes(command + "\r");
            _udp.Client.ReceiveTimeout = DefaultTimeoutMsec;
            _udp.Send(request, request.Length);

            string reply;
            try
            {
                IPEndPoint from = null;
                reply = Encoding.ASCII.GetString(_udp.Receive(ref from)).Trim();
            }
            catch (SocketException ex)
            {
                throw new IOException($"No reply from the drive to {command}: {ex.Message}", ex);
            }
            _log?.Trace($"{command} -> {reply}");

            if (reply.StartsWith("?"))
                throw new InvalidOperationException($"The drive refused {command}: {reply.Trim('?', ';')}");
            return reply.TrimEnd(';');
        }
    }

    public static class ElmoController
    {
        public static bool IsMotorEnabled(ElmoCommSession session)
        {
            return session.GetInt("MO") == 1;
        }

        public static bool IsGotoFinished(ElmoCommSession session)
        {
            return session.GetInt("MS") == 0;
        }

        public static void SetEncoderCounts(ElmoCommSession session, int counts)
        {
            session.SetValue("PX", counts);
        }

        public static string GetMotorFaultDescription(ElmoCommSession session)
        {
            int code = session.GetInt("MF");
            return code == 0 ? "No motor fault" : $"Motor fault MF={code} (0x{code:X})";
        }
    }

    /// <summary>
    /// The drive's SR status word.
    /// </summary>
    public class ElmoStatusRegister
    {
        readonly int _value;

        public ElmoStatusRegister(int value)
        {
            _value = value;
        }

        public bool MotorEnabled { get { return (_value & 0x10) != 0; } }

        public bool FaultOccurred { get { return (_value & 0x40) != 0; } }
    }
}
