namespace VPro.Tests
{
    using System;
    using VProSvc;
    using Xunit;

    public class Part001Tests
    {
        /// <summary>
        /// A handler wired through the sink helper receives the event the service raises through
        /// the _IPPIManagerEvents source interface, with its arguments.
        /// </summary>
        [Fact]
        public void SinkHelperPassesRaisedEventToHandler()
        {
            _IPPIManagerEvents_SinkHelper sink = (_IPPIManagerEvents_SinkHelper)Activator.CreateInstance(typeof(_IPPIManagerEvents_SinkHelper), true);
            string jobID = null;
            int status = -1;
            sink.m_BackupJobEndDelegate = delegate (string JobID, int Status) { jobID = JobID; status = Status; };

            ((_IPPIManagerEvents)sink).BackupJobEnd("{9A1C2E47-5B3D-4F60-8E21-7C4D9B0A3F15}", 3);

            Assert.Equal("{9A1C2E47-5B3D-4F60-8E21-7C4D9B0A3F15}", jobID);
            Assert.Equal(3, status);
        }
    }
}
