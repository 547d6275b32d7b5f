/*
 * Runs the events collector as a separate dotnet process against a temporary LiteDB file, then
 * checks both the lines it writes to an anonymous pipe and what it leaves in the Events
 * collection. Seed writes three SNMP entries, three addresses and three printers, plus an
 * XML-serialized events-rules parameter, before the first run. RunCollector launches the collector
 * with the client pipe handle and the database path, reads lines until the pipe closes, and
 * requires exit code 0. Between two runs the test rewrites the first printer's community, so the
 * second pass reads a different alert table. StoredEvents reopens the file to read the results,
 * and Dispose deletes the file that belongs to each test instance.
 */
using System.Diagnostics;
using System.IO.Pipes;
using System.Xml.Serialization;
using dalvaLin.PrinterDataCollector.Domain.Features.AddressesToMonitor;
using dalvaLin.PrinterDataCollector.Domain.Features.Parameters;
using dalvaLin.PrinterDataCollector.Domain.Features.Printers;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Settings;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using LiteDB;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// The events collector started as its parent starts it: a LiteDB file seeded with the
    /// simulated printers collector-alerts and collector-discard, one printer at 127.0.0.9 where
    /// nothing answers and a rule discarding alert 23 "sleep*", and an anonymous pipe to log to.
    /// </summary>
    public class EventsCollectorTests : IDisposable
    {
        /// <summary>
        /// A Guid-based name in the temp folder keeps separate test instances and repeated runs
        /// from sharing a database. LiteDB creates the file when the first connection opens it.
        /// </summary>
        private readonly string _databaseFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        [Fact]
        public void Stores_new_alerts_and_then_solves_those_the_printer_no_longer_reports()
        {
            // Printers 1 and 2 share the simulated address, so their log lines differ only by the
            // printer number. That number matches the order in which Seed inserts the printers.
            string printer1 = $"Printer 1 ({SimulatedPrinters.Address})";
            Seed();

            List<string> lines = RunCollector();

            // Only the first four lines are compared here. The line for the unreachable printer is
            // checked on its own below, because only its start is fixed.
            Assert.Equal(new[]
            {
                $"{printer1}: new event 3 Front cover open",
                $"{printer1}: new event 1104 Black toner low",
                $"{printer1}: new event 8 Paper jam in tray 2",
                $"Printer 2 ({SimulatedPrinters.Address}): new event 808 Tray 1 empty"
            }, lines.Take(4));
            Assert.StartsWith("Printer 3 (127.0.0.9): no answer", lines[4]);
            List<Event> events = StoredEvents();
            // Events come back in the order they were logged. Printer 3 contributes none.
            Assert.Equal(new[] { 3, 1104, 8, 808 }, events.Select(e => e.DescriptionCode));
            Event cover = events[0];
            // PrinterDeviceID 1 ties the cover alert to the first seeded printer. IsSolved is
            // false because the alert is new in this pass.
            Assert.Equal((1, 3, 3, 6, 5, "Front cover open", false),
                (cover.PrinterDeviceID, cover.Severity, cover.Training, cover.Unit, cover.Location, cover.Description, cover.IsSolved));

            // The second pass reads printer 1 through the community whose table holds only the toner alert.
            using (var database = new LiteDatabase(_databaseFile))
            {
                var snmpEntries = database.GetCollection<SnmpEntry>(CollectionNames.SnmpEntries);
                SnmpEntry snmpEntry = snmpEntries.FindById(1);
                snmpEntry.CommunityRead = "collector-alerts-changed";
                snmpEntries.Update(snmpEntry);
            }

            // The second run uses the same database, so events already stored are matched against
            // the new table instead of being inserted again.
            lines = RunCollector();

            // Alerts 3 and 8 are missing from the new table, so they are logged as solved, in
            // stored order. Toner alert 1104 is still reported, so it gets no line.
            Assert.Equal(new[] { $"{printer1}: solved event 3 Front cover open", $"{printer1}: solved event 8 Paper jam in tray 2" }, lines.Take(2));
            events = StoredEvents();
            // Positions follow codes 3, 1104, 8, 808. Printer 2's alert 808 stays unsolved because
            // its community was not changed.
            Assert.Equal(new[] { true, false, true, false }, events.Select(e => e.IsSolved));
            // Only solved events get a DateSolved; the still-open toner alert keeps null.
            Assert.NotNull(events[0].DateSolved);
            Assert.Null(events[1].DateSolved);
        }

        [Fact]
        public void A_missing_argument_returns_minus_one_and_prints_the_usage()
        {
            using Process collector = StartCollector("--handle", "3");
            // Standard output is drained before WaitForExit. If the redirected output were not
            // read, the child could block once the pipe buffer fills.
            string output = collector.StandardOutput.ReadToEnd();
            collector.WaitForExit();

            // Main's -1, as Linux reports it: the low byte of the exit status.
            Assert.Equal(255, collector.ExitCode);
            Assert.Contains("Usage:", output);
            // The usage text names the option that was left out of the arguments.
            Assert.Contains("--localDatabasePath", output);
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file does not exist, so a test that never opened
            // the database still disposes cleanly.
            File.Delete(_databaseFile);
        }

        private void Seed()
        {
            using var database = new LiteDatabase(_databaseFile);
            // Each tuple becomes an SnmpEntry, an AddressToMonitor and a Printer. Two printers
            // share the simulated address and differ only in community.
            var printers = new[] { (SimulatedPrinters.Address, "collector-alerts"), (SimulatedPrinters.Address, "collector-discard"), ("127.0.0.9", "collector-alerts") };

            foreach ((string address, string community) in printers)
            {
                var snmpEntry = new SnmpEntry { CommunityRead = community, Timeout = 1000, Retries = 1 };
                database.GetCollection<SnmpEntry>(CollectionNames.SnmpEntries).Insert(snmpEntry);
                database.GetCollection<AddressToMonitor>(CollectionNames.AddressesToMonitor).Insert(new AddressToMonitor { Address = address });
                // The printer links to its SNMP entry by the Id that LiteDB filled in during
                // Insert on the line above, so the order of these inserts matters.
                database.GetCollection<Printer>(CollectionNames.Printers).Insert(new Printer { Address = address, SnmpEntryId = snmpEntry.Id });
            }

            var rules = new EventsRulesManager();
            rules.EventsRules.Add(new EventRule { RFCType = 23, RuleText = "sleep*" });
            var rulesXml = new StringWriter();
            // The rules manager is serialized with XmlSerializer into a StringWriter and stored as
            // text under the events-rules parameter name.
            new XmlSerializer(typeof(EventsRulesManager)).Serialize(rulesXml, rules);
            database.GetCollection<Parameter>(CollectionNames.Parameters).Insert(new Parameter { Name = EventSettings.EventsRulesParameter, Value = rulesXml.ToString() });
        }

        /// <summary>
        /// Starts the collector on the database with the client end of a pipe and returns the
        /// lines read from it until the collector closes it.
        /// </summary>
        private List<string> RunCollector()
        {
            // The server end reads. Inheritable lets the child process use the client handle it
            // receives as a string on its command line.
            using var pipe = new AnonymousPipeServerStream(PipeDirection.In, HandleInheritability.Inheritable);
            using Process collector = StartCollector("--handle", pipe.GetClientHandleAsString(), "--localDatabasePath", _databaseFile);
            // The parent's copy of the client handle is released once the child holds its own.
            // After the collector exits and closes its copy, no writer remains, ReadLine returns
            // null and the loop ends; otherwise the loop would never finish.
            pipe.DisposeLocalCopyOfClientHandle();

            var lines = new List<string>();
            using (var reader = new StreamReader(pipe))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }

            // Standard output is redirected but not used here. It is still read to the end so the
            // process can exit without blocking.
            collector.StandardOutput.ReadToEnd();
            collector.WaitForExit();
            Assert.Equal(0, collector.ExitCode);
            return lines;
        }

        private static Process StartCollector(params string[] args)
        {
            string collector = Path.Combine(AppContext.BaseDirectory, "dalvaLin.PrinterDataCollector.Events.dll");
            // The collector dll is expected beside the test assembly and runs through the dotnet
            // host, with its path prepended to the arguments. Only standard output is redirected.
            return Process.Start(new ProcessStartInfo("dotnet", args.Prepend(collector)) { RedirectStandardOutput = true });
        }

        private List<Event> StoredEvents()
        {
            using var database = new LiteDatabase(_databaseFile);
            // A new connection each time sees what the collector process wrote.
            return database.GetCollection<Event>(CollectionNames.Events).FindAll().ToList();
        }
    }
}
