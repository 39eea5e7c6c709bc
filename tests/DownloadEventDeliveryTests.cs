/*
 * Checks that download reports handed to DownloadNotify come out of the events of the
 * DownloadEventListener it was built with. Each field arrives as an argument, in the order the
 * handler parameters take them. Each test attaches handlers that record their arguments, passes
 * requests to _notify and compares the records with the report's fields. Requests that carry no
 * report and handlers that throw are covered too. xUnit makes a new instance of the class for each
 * test, so every test starts with a listener that has no handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Message;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Services;
using Xunit;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Tests
{
    /// <summary>
    /// Download reports as the callback host hands them to DownloadNotify, delivered to the listener
    /// a LineControl creates. No LineControl can be constructed past the licence check, so the
    /// listener gets none.
    /// </summary>
    public class DownloadEventDeliveryTests
    {
        /// <summary>
        /// Built with null, since these tests raise its events only through _notify.
        /// </summary>
        private readonly DownloadEventListener _listener = new DownloadEventListener(null);
        private readonly DownloadNotify _notify;

        public DownloadEventDeliveryTests()
        {
            _notify = new DownloadNotify(_listener);
        }

        /// <summary>
        /// Gives each n its own values: strings end in n, the download minute is n and the OIDs run
        /// from 10+n to 50+n. Lanes is Left for 1 and Both otherwise, so Report(2) has LineOID 12,
        /// StationOID 22 and Both. Two calls with the same n give equal fields, which the
        /// assertions below rely on when they rebuild the expected report.
        /// </summary>
        private static DownloadReport Report(int n)
        {
            return new DownloadReport
            {
                ServiceComputer = "Computer" + n,
                DownloadTime = new DateTime(2026, 12, 1, 8, n, 0),
                LineName = "Line" + n,
                StationName = "Station" + n,
                Lanes = n == 1 ? ConveyorLanes.Left : ConveyorLanes.Both,
                JobName = "Job" + n,
                RecipeName = "Recipe" + n,
                ProductionScheduleName = "Schedule" + n,
                ProductionScheduleElementId = "Element" + n,
                LineOID = 10 + n,
                StationOID = 20 + n,
                JobOID = 30 + n,
                RecipeOID = 40 + n,
                ProductionScheduleOID = 50 + n
            };
        }

        [Fact]
        public void EachDownloadReportRaisesDownloadAndDownloadExtendedWithAllItsFields()
        {
            var basic = new List<object[]>();
            var extended = new List<object[]>();
            // Recording all arguments as one array lets a single Assert.Equal check both the
            // values and the order the event passes them in.
            _listener.Download += (computer, time, line, station, lanes, job, recipe, schedule, element) =>
                basic.Add(new object[] { computer, time, line, station, lanes, job, recipe, schedule, element });
            _listener.DownloadExtended += (computer, time, line, station, lanes, job, recipe, schedule, element,
                                           lineOID, stationOID, jobOID, recipeOID, scheduleOID) =>
                extended.Add(new object[] { computer, time, line, station, lanes, job, recipe, schedule, element,
                                            lineOID, stationOID, jobOID, recipeOID, scheduleOID });

            _notify.DownloadReport(new DownloadReportRequest { DownloadReport = Report(1) });
            _notify.DownloadReport(new DownloadReportRequest { DownloadReport = Report(2) });

            // One raise of each event per request, with none lost or doubled.
            Assert.Equal(2, basic.Count);
            Assert.Equal(2, extended.Count);
            for (int n = 1; n <= 2; n++)
            {
                DownloadReport r = Report(n);
                object[] names = { r.ServiceComputer, r.DownloadTime, r.LineName, r.StationName, r.Lanes, r.JobName,
                                   r.RecipeName, r.ProductionScheduleName, r.ProductionScheduleElementId };
                Assert.Equal(names, basic[n - 1]);
                // The first nine arguments of DownloadExtended must equal those of Download. Take
                // and Skip split at names.Length, so the five OIDs are checked on their own.
                Assert.Equal(names, extended[n - 1].Take(names.Length));
                Assert.Equal(new object[] { r.LineOID, r.StationOID, r.JobOID, r.RecipeOID, r.ProductionScheduleOID },
                             extended[n - 1].Skip(names.Length));
            }
        }

        [Fact]
        public void SetupDownloadReportRaisesSetupDownloadedWithAllItsFields()
        {
            var raised = new List<object[]>();
            _listener.SetupDownloaded += (computer, time, linePath, lineOID, devicePath, deviceOID, setupPath, setupOID) =>
                raised.Add(new object[] { computer, time, linePath, lineOID, devicePath, deviceOID, setupPath, setupOID });
            var report = new SetupDownloadReport
            {
                ServiceComputer = "Computer",
                DownloadTime = new DateTime(2026, 12, 2, 9, 30, 0),
                LinePath = "Lines/Line1",
                LineOID = 7,
                FullyTypedDevicePath = "Lines/Line1/Station1.Station",
                DeviceOID = 8,
                FullyTypedDeviceSetupPath = "Setups/Setup1.Setup",
                DeviceSetupOID = 9
            };

            _notify.SetupDownloadReport(new SetupDownloadReportRequest { SetupDownloadReport = report });

            object[] fields = { report.ServiceComputer, report.DownloadTime, report.LinePath, report.LineOID,
                                report.FullyTypedDevicePath, report.DeviceOID, report.FullyTypedDeviceSetupPath,
                                report.DeviceSetupOID };
            // Wrapping fields in an array expects exactly one raise carrying these eight values in
            // this order.
            Assert.Equal(new[] { fields }, raised);
        }

        [Fact]
        public void RequestWithoutReportRaisesNothing()
        {
            int nRaised = 0;
            _listener.Download += delegate { nRaised++; };
            _listener.DownloadExtended += delegate { nRaised++; };
            _listener.SetupDownloaded += delegate { nRaised++; };

            // Requests made with the default constructor carry no report, so no handler may run,
            // and the calls must not throw.
            _notify.DownloadReport(new DownloadReportRequest());
            _notify.SetupDownloadReport(new SetupDownloadReportRequest());

            Assert.Equal(0, nRaised);
        }

        [Fact]
        public void ThrowingHandlerDoesNotReachTheCaller()
        {
            int nRaised = 0;
            // Each handler counts and then throws. The test passes only if both notify calls
            // return normally and both handlers ran, so the first handler's exception must not
            // stop delivery of the second request.
            _listener.Download += delegate { nRaised++; throw new InvalidOperationException("download handler"); };
            _listener.SetupDownloaded += delegate { nRaised++; throw new InvalidOperationException("setup handler"); };

            _notify.DownloadReport(new DownloadReportRequest { DownloadReport = Report(1) });
            // An empty SetupDownloadReport, unlike a missing one, still counts as a report and
            // raises SetupDownloaded.
            _notify.SetupDownloadReport(new SetupDownloadReportRequest { SetupDownloadReport = new SetupDownloadReport() });

            Assert.Equal(2, nRaised);
        }
    }
}
