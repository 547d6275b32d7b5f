/*
 * Runs a single event-collection pass over all printers and then shuts the host down, so the
 * process exits instead of repeating. The pass gets its own dependency-injection scope for the
 * scoped collector and the repositories it uses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using dalvaLin.PrinterDataCollector.Application.Features.Events;
using dalvaLin.PrinterDataCollector.Infra.Settings;

namespace dalvaLin.PrinterDataCollector.Events
{
    public class Worker : BackgroundService
    {
        private readonly ILogger<Worker> _logger;
        private readonly IServiceProvider _serviceProvider;
        private readonly IHostApplicationLifetime _hostApplicationLifetime;

        public Worker(ILogger<Worker> logger,
            IServiceProvider serviceProvider,
            IHostApplicationLifetime hostApplicationLifetime,
            MonitorationSettings monitorationSettings)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
            _hostApplicationLifetime = hostApplicationLifetime;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // A scope is needed because the collector service is registered as scoped; disposing
            // the scope at method end disposes the scoped instances it created.
            using var scope = _serviceProvider.CreateScope();
            {
                var scopeService = scope.ServiceProvider.GetRequiredService<IDeviceEventsCollectorService>();

                await scopeService.DoEventCollectorAllPrinters(stoppingToken);

                // Without this call the host would keep running idle after the pass; stopping it
                // lets host.Run in Main return.
                _hostApplicationLifetime.StopApplication();
            }
        }
    }
}
