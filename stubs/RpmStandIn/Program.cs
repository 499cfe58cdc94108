// Stand-in for the hardware: serves the motor drive (UDP 5001) and the mount-control server
// (HTTP 8220) on 127.0.0.1 until it is stopped.
using System;
using System.Threading;

namespace RpmStandIn
{
    static class Program
    {
        static void Main()
        {
            using (new DriveStandIn())
            using (new MountServerStandIn())
            {
                Console.WriteLine("Drive stand-in on udp://127.0.0.1:5001, mount server stand-in on http://127.0.0.1:8220");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
