using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    ///     Realiza toda a parte de busca de informações no equipamento, como
    ///     marca, modelo, suprimentos, número de série, isDuplex, versao do firmaware e etc.
    /// </summary>
    /// <seealso cref="dalvaLin.PrintersMonitor.Business.Commons.Device.Device" />
    public class HPLaserjet3052 : HPStatistics
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="HPLaserjet3052" /> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public HPLaserjet3052(PrinterDevice printerDevice)
        {
            _device = printerDevice;
        }

        /// <summary>
        ///     Busca as informações sobre os suprimentos do equipamento.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The list is replaced with a single toner supply. The loop below then reads SNMP row
            // 1 for it.
            _device.SuppliesList = new List<Supply>();

            Statistic.AddSupply(_device, new Supply
            {
                Description = "Toner"
            });

            var oidPrinterSupplyMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";            
            var oidPrinterSupplyLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            var oidPrinterSupplyType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            var oidPrinterSupplyUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";  

            // No read is guarded, so a failed SNMP query propagates and leaves the supply partly
            // filled.
            for (var i = 0; i < _device.SuppliesList.Count; i++)
            {
                var itemSupply = _device.SuppliesList[i];

                itemSupply.MaxCapacity = SnmpHelper.GetResponseInt32(oidPrinterSupplyMaxCapacity + Convert.ToString(i + 1), _device);
                itemSupply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidPrinterSupplyType + Convert.ToString(i + 1), _device);
                itemSupply.Level = SnmpHelper.GetResponseInt32(oidPrinterSupplyLevel + Convert.ToString(i + 1), _device);
                itemSupply.Unit = SnmpHelper.GetResponseInt32(oidPrinterSupplyUnit + Convert.ToString(i + 1), _device);
                // The colorant is fixed to black and not queried.
                itemSupply.ColorantValue = "black";
                // StatusRemain is the raw SNMP level, not scaled by unit or capacity.
                itemSupply.StatusRemain = itemSupply.Level;
            }
        }

        /// <summary>
        ///     Busca as informações sobre os contadores do equipamentos.
        /// </summary>
        public override void LoadCountersList()
        {
            // Counters are read by the HPFutureSmartDefault engine for this model.
            var hpFutureSmartDefault = new HPFutureSmartDefault(_device);
            hpFutureSmartDefault.LoadCountersList();
        }
    }
}
