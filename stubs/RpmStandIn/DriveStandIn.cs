// Stand-in for the motor drive of the piggyback (an Elmo drive): UDP on 127.0.0.1:5001.
// One datagram a request, ASCII ended by a carriage return ("PX", "PA=1000", "BG", "HM[1]=1");
// one datagram a reply: a query's value then ";", ";" alone for an assignment or an action,
// "?" + reason + ";" for what it refuses. The axis moves in real time at SP counts/s.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RpmStandIn
{
    public class DriveStandIn : IDisposable
    {
        /// <summary>The home sensor IB[17] reads 1 at or past this distance out from the start.</summary>
        const double HomeSensorCounts = 100000;
        /// <summary>Past this distance from the start either way the drive latches a fault.</summary>
        const double TravelLimitCounts = 1000000;
        /// <summary>The MF code of the travel-limit fault.</summary>
        const int TravelLimitFault = 0x8000;

        readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5001));
        readonly Stopwatch _clock = Stopwatch.StartNew();
        readonly Dictionary<string, int> _registers = new Dictionary<string, int>
        {
            { "MO", 0 }, { "AC", 0 }, { "DC", 0 }, { "SD", 0 }, { "SP", 0 }, { "PA", 0 }, { "MF", 0 },
            { "HM[1]", 0 }, { "HM[2]", 0 }, { "HM[3]", 0 }, { "HM[4]", 0 }, { "HM[5]", 0 }, { "HM[6]", 0 }, { "HM[7]", 0 },
        };

        /// <summary>The axis position in counts from where the drive started; PX is this plus the offset.</summary>
        double _axis;
        double _pxOffset;
        double _moveTarget;
        double _moveSpeed;
        bool _isMoving;
        double _lastUpdateSecs;

        public DriveStandIn()
        {
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _udp.Close();
        }

        void Serve()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] request;
                try
                {
                    request = _udp.Receive(ref from);
                }
                catch (SocketException ex) when (ex.SocketErrorCode == SocketError.ConnectionReset)
                {
                    continue; // A client that went away.
                }
                catch (Exception)
                {
                    return; // Stopped by Dispose.
                }

                var reply = Encoding.ASCII.GetBytes(Execute(Encoding.ASCII.GetString(request).Trim().ToUpperInvariant()));
                _udp.Send(reply, reply.Length, from);
            }
        }

        string Execute(string command)
        {
            Update();
            int split = command.IndexOf('=');
            if (split < 0)
                return Query(command);

            var name = command.Substring(0, split);
            if (!int.TryParse(command.Substring(split + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
                return "?bad value;";
            return Assign(name, value);
        }

        string Query(string name)
        {
            switch (name)
            {
                case "BG":
                    _moveTarget = _registers["PA"] - _pxOffset;
                    _moveSpeed = _registers["SP"];
                    _isMoving = _registers["MO"] == 1 && _moveSpeed > 0;
                    return ";";
                case "ST":
                    _isMoving = false;
                    return ";";
                case "PX":
                    return Reply((int)Math.Round(_axis + _pxOffset));
                case "IB[17]":
                    return Reply(_axis >= HomeSensorCounts ? 1 : 0);
                case "SR":
                    return Reply((_registers["MO"] == 1 ? 0x10 : 0) | (_registers["MF"] != 0 ? 0x40 : 0));
                case "MS":
                    return Reply(_registers["MO"] != 1 ? 1 : _isMoving ? 2 : 0);
                default:
                    return _registers.TryGetValue(name, out var value) ? Reply(value) : "?unknown command;";
            }
        }

        string Assign(string name, int value)
        {
            switch (name)
            {
                case "PX":
                    _pxOffset = value - _axis;
                    return ";";
                case "MO":
                    _registers["MO"] = value == 1 ? 1 : 0;
                    _isMoving = false;
                    if (value == 1)
                        _registers["MF"] = 0;
                    return ";";
                case "MF":
                    return "?read-only;";
                default:
                    if (!_registers.ContainsKey(name))
                        return "?unknown register;";
                    _registers[name] = value;
                    return ";";
            }
        }

        static string Reply(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture) + ";";
        }

        /// <summary>
        /// Moves the axis on by the time since the last request.
        /// </summary>
        void Update()
        {
            var now = _clock.Elapsed.TotalSeconds;
            var step = _moveSpeed * (now - _lastUpdateSecs);
            _lastUpdateSecs = now;
            if (!_isMoving)
                return;

            var before = _axis;
            _axis = _moveTarget > _axis ? Math.Min(_moveTarget, _axis + step) : Math.Max(_moveTarget, _axis - step);
            _isMoving = _axis != _moveTarget;

            if (before < HomeSensorCounts && _axis >= HomeSensorCounts && _registers["HM[1]"] == 1)
            {
                // The rising edge of the home sensor sets PX there to HM[4].
                _pxOffset = _registers["HM[4]"] - HomeSensorCounts;
                _registers["HM[7]"] = 1;
                _registers["HM[1]"] = 0;
            }

            if (Math.Abs(_axis) > TravelLimitCounts)
            {
                _axis = Math.Sign(_axis) * TravelLimitCounts;
                _registers["MF"] = TravelLimitFault;
                _registers["MO"] = 0;
                _isMoving = false;
            }
        }
    }
}
