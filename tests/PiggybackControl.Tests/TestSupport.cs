using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;
using Xunit;

// The stand-ins listen on fixed ports, and the forms share one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PiggybackControl.Tests
{
    static class TestSupport
    {
        public static void WaitFor(Func<bool> condition, int timeoutMsec = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < timeoutMsec, "Timed out waiting");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// What the README's curl lines do to the mount-control server stand-in.
        /// </summary>
        public static void Mount(string pathAndQuery)
        {
            using (var client = new WebClient())
                client.DownloadString("http://127.0.0.1:8220" + pathAndQuery);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs one of the form's event handlers, as a click or a timer tick does.
        /// </summary>
        public static void Handle(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }
}
