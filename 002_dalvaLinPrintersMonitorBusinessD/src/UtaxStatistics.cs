/*
 * Chooses a Utax statistics object for a device. The factory strips a "TA_" or "_TA" marker from
 * the manufacturer, loads the model name, then matches the lower-cased model against a fixed list
 * and falls back to UtaxDefaultModel. The class adds nothing beyond this factory and inherits all
 * reading logic from Statistic.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    public class UtaxStatistics : Statistic
    {
        internal static UtaxStatistics GetUtaxInstance(PrinterDevice printerDevice)
        {
            //Elimina a indicação do fabricante quando é KYOCERA-TA
            printerDevice.Manufacturer = printerDevice.Manufacturer.Replace("TA_", "").ToString();
            // Replace removes every occurrence anywhere in the string, e.g. "ABC_TA" becomes
            // "ABC". This runs before LoadModelName, so that call receives the cleaned
            // manufacturer.
            printerDevice.Manufacturer = printerDevice.Manufacturer.Replace("_TA", "").ToString();
            
            LoadModelName(ref printerDevice);

            UtaxStatistics statistic = null;
            // Matches the whole lower-cased model exactly. "p-c2655w mfp" includes the suffix, so
            // a bare "p-c2655w" falls to UtaxDefaultModel.
            switch (printerDevice.Model.ToLower())
            {
                case "2508ci":
                    statistic = new Utax2508ci(printerDevice);
                    break;
                case "p-c3066i":
                    statistic = new UtaxP_C3066i_MFP(printerDevice);
                    break;
                case "400ci":
                    statistic = new Utax400ci(printerDevice);
                    break;
                case "p-5531dn":
                    statistic = new UtaxP5531DN(printerDevice);
                    break;
                case "4006ci":
                    statistic = new Utax4006ci(printerDevice);
                    break;
                case "p-5532dn":
                statistic = new UtaxP5532DN(printerDevice);
                    break;
                case "p-6031dn":
                    statistic = new UtaxP6031DN(printerDevice);
                    break;
                case "352ci":
                    statistic = new Utax352ci(printerDevice);
                    break;
                case "357ci":
                    statistic = new Utax357ci(printerDevice);
                    break;
                case "p-c2655w mfp":
                    statistic = new UtaxPC2655w(printerDevice);
                    break;
                default:
                    statistic = new UtaxDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }


    }
}
