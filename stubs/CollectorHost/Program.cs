// Stand-in for the parent collector service, which owns the local database and starts the events
// collector. It writes the printers and discard rules of a small file (see printers.txt) into a
// new database with the collector's own record classes, starts the collector with an anonymous
// pipe (--handle) and the database (--localDatabasePath), prints every line the collector sends,
// then the events stored.
// Usage: dotnet run --project stubs/CollectorHost -- PRINTERS_FILE DATABASE_FILE
using System;
using System.Diagnostics;
using System.IO;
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

namespace CollectorHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string databaseFile = args[1];
            File.Delete(databaseFile);

            using (var database = new LiteDatabase(databaseFile))
            {
                var rules = new EventsRulesManager();

                foreach (string line in File.ReadAllLines(args[0]))
                {
                    string[] fields = line.Split(' ', 3);

                    if (fields[0] == "printer")
                    {
                        var snmpEntry = new SnmpEntry { CommunityRead = fields[2], Timeout = 1000, Retries = 1 };
                        database.GetCollection<SnmpEntry>(CollectionNames.SnmpEntries).Insert(snmpEntry);
                        database.GetCollection<AddressToMonitor>(CollectionNames.AddressesToMonitor).Insert(new AddressToMonitor { Address = fields[1] });
                        database.GetCollection<Printer>(CollectionNames.Printers).Insert(new Printer { Address = fields[1], SnmpEntryId = snmpEntry.Id });
                    }
                    else if (fields[0] == "rule")
                    {
                        rules.EventsRules.Add(new EventRule { RFCType = int.Parse(fields[1]), RuleText = fields[2] });
                    }
                }

                var rulesXml = new StringWriter();
                new XmlSerializer(typeof(EventsRulesManager)).Serialize(rulesXml, rules);
                database.GetCollection<Parameter>(CollectionNames.Parameters).Insert(new Parameter { Name = EventSettings.EventsRulesParameter, Value = rulesXml.ToString() });
            }

            int exitCode;

            using (var pipe = new AnonymousPipeServerStream(PipeDirection.In, HandleInheritability.Inheritable))
            {
                var startInfo = new ProcessStartInfo("dotnet")
                {
                    ArgumentList = { Path.Combine(AppContext.BaseDirectory, "dalvaLin.PrinterDataCollector.Events.dll"),
                        "--handle", pipe.GetClientHandleAsString(), "--localDatabasePath", databaseFile }
                };
                using Process collector = Process.Start(startInfo);
                pipe.DisposeLocalCopyOfClientHandle();

                using (var reader = new StreamReader(pipe))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Console.WriteLine("pipe: " + line);
                    }
                }

                collector.WaitForExit();
                exitCode = collector.ExitCode;
            }

            Console.WriteLine($"Collector exit code {exitCode}. Events stored:");

            using (var database = new LiteDatabase(databaseFile))
            {
                foreach (Event stored in database.GetCollection<Event>(CollectionNames.Events).FindAll())
                {
                    Console.WriteLine($"printer {stored.PrinterDeviceID} code {stored.DescriptionCode} \"{stored.Description}\" severity {stored.Severity} training {stored.Training} unit {stored.Unit} location {stored.Location} raised {stored.DateRaised} solved {stored.DateSolved}");
                }
            }

            return exitCode;
        }
    }
}
