/*
 * Checks the command-line arguments, prints usage and returns -1 when the required ones fail
 * validation, and otherwise builds a generic host. The host puts the repositories, the printer
 * communication factory, the pipe logger, the settings objects and a LiteDB context into
 * dependency injection, and runs Worker as its hosted service. Main returns 0 once the host stops,
 * which follows Worker finishing its collection pass.
 */
using System;
using System.IO;
using dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor;
using dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor.Interfaces;
using dalvaLin.PrinterDataCollector.Application.Features.Events;
using dalvaLin.PrinterDataCollector.Application.Features.Printers;
using dalvaLin.PrinterDataCollector.Domain.Features.AddressesToMonitor;
using dalvaLin.PrinterDataCollector.Domain.Features.Events;
using dalvaLin.PrinterDataCollector.Domain.Features.Parameters;
using dalvaLin.PrinterDataCollector.Domain.Features.Printers;
using dalvaLin.PrinterDataCollector.Domain.Features.SnmpEntries;
using dalvaLin.PrinterDataCollector.Infra.CommunicationHelper;
using dalvaLin.PrinterDataCollector.Infra.CommunicationHelper.Events;
using dalvaLin.PrinterDataCollector.Infra.Data;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;
using dalvaLin.PrinterDataCollector.Infra.Helper;
using dalvaLin.PrinterDataCollector.Infra.Settings;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace dalvaLin.PrinterDataCollector.Events
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // The required-argument list comes from EventsProcessSettings; on failure the host is
            // never built and nothing is registered.
            if (!CommandLineArgsParser.ValidateArgs(EventsProcessSettings.GetRequiredArgs()))
            {
                Help();
                return -1;
            }

            // Runs before the host is built, so the LiteDB factory below reads LocalDatabasePath
            // only after this call.
            EventsProcessSettings.ValidateArgs();

            var builder = Host.CreateApplicationBuilder(args);

            builder.Services.AddScoped<IDeviceEventsCollectorService, DeviceEventsCollectorService>();
            builder.Services.AddScoped<IPrinterService, PrinterService>();
            builder.Services.AddScoped<IPrintersRepository, PrintersRepository>();
            // Registered as a singleton, unlike the scoped services around it, so a single
            // ParameterRepository is shared across every scope for the host's lifetime.
            builder.Services.AddSingleton<IParameterRepository, ParameterRepository>();
            builder.Services.AddScoped<IAddressToMonitorRepository, AddressToMonitorRepository>();
            builder.Services.AddScoped<IPrinterCommunicationServiceFactory, PrinterCommunicationServiceFactory>();
            builder.Services.AddScoped<IEventRepository, EventRepository>();
            builder.Services.AddScoped<ISnmpEntryRepository, SnmpEntryRepository>();

            builder.Services.AddScoped<IRemoteLogger, PipeLogger>();

            // Activated singletons are created when the host starts rather than on first request.
            builder.Services.AddActivatedSingleton<EventSettings>();
            builder.Services.AddActivatedSingleton<MonitorationSettings>();
            builder.Services.AddActivatedSingleton<ILiteDbContext>(e => new LiteDbLocalDbContext(EventsProcessSettings.LocalDatabasePath));

            builder.Services.AddSingleton<PipeClient>();

            builder.Services.AddHostedService<Worker>();
            var host = builder.Build();
            // Blocks until the application stops; Worker calls StopApplication after its pass,
            // which lets Main reach its return of 0.
            host.Run();

            return 0;
        }

        private static void Help()
        {
            // Prints only the file name of the running executable, without its directory.
            var ExecName = Path.GetFileName(Environment.ProcessPath);

            Console.WriteLine($"\nUsage: {ExecName}");
            Console.WriteLine($"   --handle                 \t\t Communication handle.");
            Console.WriteLine($"   --localDatabasePath      \t\t Database path.");
        }
    }
}
