/*
 * Polls Pwi4Comm for status on a background thread and keeps the latest snapshot, either a status
 * or an error message. Start launches the loop, and GetLatestStatus returns whatever was last
 * stored.
 */
using System;
using System.Threading;

using PWLib.SDK;

namespace PiggybackControl
{
    class Pwi4ConnectionThread
    {
        Pwi4Comm _pwi4;

        /// <summary>
        /// Until the first poll completes, readers get this placeholder with no status.
        /// </summary>
        Pwi4ThreadStatus _status = new Pwi4ThreadStatus()
            {
                LastError = "Not started",
            };

        public Pwi4ConnectionThread()
        {
            _pwi4 = new Pwi4Comm();
            _pwi4.ServerTimeoutMsec = 500;
        }

        public void Start()
        {
            var thread = new Thread(MainLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        public Pwi4ThreadStatus GetLatestStatus()
        {
            return _status;
        }

        private void MainLoop()
        {
            while(true)
            {
                try
                {

                    var status = _pwi4.GetStatus();
               

                    // The loop publishes a new object on each poll instead of editing the shared
                    // one, so a reader never sees a status and an error mixed.
                    _status = new Pwi4ThreadStatus()
                        {
                            LastStatus = status,
                        };

                    Thread.Sleep(50);
                }
                catch(Exception ex)
                {
                    _status = new Pwi4ThreadStatus()
                    {
                        LastError = ex.Message,
                    };
                    // A failure is retried after one second, not the 50 ms used between good
                    // polls.
                    Thread.Sleep(1000);

                }
            }
        }


    }

    class Pwi4ThreadStatus
    {
        public Pwi4Status LastStatus { get; set; }
        public string LastError { get; set; }
    }
}
