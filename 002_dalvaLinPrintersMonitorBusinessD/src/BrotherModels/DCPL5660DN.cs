/*
 * Adapts the Brother statistics base class to another monochrome model: it fixes the capability
 * flags, post-processes the counters the base class loads, and parses the maintenance byte string
 * into a filtered, relabelled supply list. LoadCountersList runs the base loader first, then folds
 * every colour figure into Mono and adds duplex and scan counters. LoadSuppliesList either defers
 * to the base class on a blank reply, or converts the reply into bytes with ReadbyteInfoMaintenace
 * and hands them to PrivateMibInfoMaintenance. All SNMP reads use the Device set in the
 * constructor.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPL5660DN : BrotherStatistics
    {
        public DCPL5660DN(PrinterDevice printerDevice)
        {
            Device = printerDevice;
        }

        /// <summary>
        /// Esses métodos sobrescrevem os que estão na superclasse
        /// para podermos definir novos valores adequados para impressora
        /// </summary>
        /// 
        public override void GetIsCopier()
        {
            Device.IsCopier = true;
        }
        public override void GetIsDuplex()
        {
            Device.IsDuplex = true;
        }
        public override void GetIsColor()
        {
            Device.IsColor = false;
        }
        public override void GetIsFax()
        {
            Device.IsFax = true;
        }
        public override void GetIsScan()
        {
            Device.IsScan = true;
        }
        /// <summary>
        /// Método onde podemos instanciar e adicionar qualquer novo Item
        /// que for necessário e que seja exclusivo da impressora
        /// </summary>
        public override void LoadSuppliesList()
        {
            // A reply that is blank after trimming sends the work to the base class's supply
            // loader and skips the local parsing.
            string info = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", Device).ToString();

            if (info.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }
            try
            {
                // Without a ' ff' or '-ff' token, the text reply is replaced by the raw byte array
                // rendered as hyphenated hex. Then 20 bytes after the 01-04, 01-03 and 01-02
                // prefixes are zeroed, longest pattern first, so that a shorter pattern can't
                // change only part of a longer run.
                if (!info.ToLower().Contains(" ff") && !info.ToLower().Contains("-ff")) // caso venha em bytes separados por caracteres de escapate com espaço ou hífen
                {
                    //01-04-20-20-20-20 - o certo é 01-04-00-00-00-00
                    info = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", Device) as byte[]).Trim();
                    info = info.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    info = info.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    info = info.Replace("01-02-20", "01-02-00");
                }

                PrivateMibInfoMaintenance pMibMaint = new PrivateMibInfoMaintenance(ReadbyteInfoMaintenace(info));
                pMibMaint.DoParser();
                Device.SuppliesList = pMibMaint.SuppliesList;
                // Loops over a snapshot so entries can be removed from Device.SuppliesList
                // mid-loop. desc is taken once per supply, before any Description is overwritten.
                foreach (Commons.Supplies.Supply supply in Device.SuppliesList.ToList())
                {
                    string desc = supply.Description.ToLower();
                    // Other, Fuser and Toner entries stay only if their description contains
                    // 'unit' or 'pf'. Removed ones skip the relabelling through continue, so only
                    // the Other entries that stay reach the kit and laser checks below.
                    if (supply.Type == Commons.Supplies.SupplyType.Other || supply.Type == Commons.Supplies.SupplyType.Fuser || supply.Type == Commons.Supplies.SupplyType.Toner)
                    {
                        if (!desc.Contains("unit") && !desc.Contains("pf"))
                        {
                            Device.SuppliesList.Remove(supply);
                            continue;
                        }
                    }
                    // The photoconductor becomes an OPC entry with a fixed description, black
                    // colorant and a MaxCapacity of 75000, replacing whatever the parser supplied.
                    if (supply.Type == Commons.Supplies.SupplyType.PhotoConductor)
                    {
                        supply.ColorantValue = "Black";
                        supply.Description = "Drum Unit";
                        supply.MaxCapacity = 75000;
                        supply.Type = Commons.Supplies.SupplyType.OPC;
                    }
                    else if (supply.Type == Commons.Supplies.SupplyType.Other)
                    {
                        if (desc.Contains("kit 1"))
                        {
                            supply.Description = "Paper Feeding Kit 1";
                            supply.Type = Commons.Supplies.SupplyType.PaperFeed;
                        }
                        else if (desc.Contains("kit mp"))
                        {
                            supply.Description = "Paper Feeding Kit MP";
                            supply.Type = Commons.Supplies.SupplyType.PaperFeed;
                        }
                        else if (desc.Contains("laser"))
                        {
                            supply.Type = Commons.Supplies.SupplyType.Laser;
                        }
                    }
                    else if (supply.Type == Commons.Supplies.SupplyType.Ink)
                    {
                        // Entries parsed as Ink are reported as the black toner cartridge.
                        supply.Type = Commons.Supplies.SupplyType.Toner;
                        supply.Description = "Black Toner Cartridge";
                    }

                }
            }
            catch (Exception e)
            {
                // Wraps any failure with the raw info string, so the exception message shows
                // exactly which reply could not be parsed, along with the inner message and stack
                // trace.
                throw new Exception($"brInfoMaintenance: {info} \r\nFalha ao realizar parser do info maintenance: {e.Message} Stack trace: {e.StackTrace}");
            }
        }
        public override void LoadCountersList()
        {
            // The base loader fills Device.CountersList first, and the loop below then rewrites
            // those counters in place.
            base.LoadCountersList();

            //Transferindo informações de color para mono
            foreach (Commons.Counters.Counter counter in Device.CountersList)
            {
                // Folds colour figures into Mono. General gets Mono 0, Print adds Color to Mono
                // (Mono 100 and Color 20 become 120), Copy takes Total, and every counter ends
                // with Color 0. The Print sum must happen before Color is cleared.
                if (counter.Type == Commons.Counters.CounterType.General)
                {
                    counter.Mono = 0;
                }
                else if (counter.Type == Commons.Counters.CounterType.Print)
                {
                    counter.Mono += counter.Color;
                }
                else if (counter.Type == Commons.Counters.CounterType.Copy)
                {
                    counter.Mono = counter.Total;
                }
                counter.Color = 0;
            }

            Commons.Counters.Counter duplex = new Commons.Counters.Counter(Commons.Counters.CounterType.Duplex);
            // The first read uses = and the second +=, so the Duplex Total is exactly the sum of
            // the two readings.
            duplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", Device);//D-Copy
            duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", Device);//D-Print
            duplex.Mono = duplex.Total;
            Statistic.AddCounter(Device, duplex);

            // The scan counters carry only Total, with no Mono or Color split.
            Commons.Counters.Counter scanADFSimplex = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToADFSimplex);
            scanADFSimplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", Device);
            Statistic.AddCounter(Device, scanADFSimplex);

            Commons.Counters.Counter scanFlatbed = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToFlatbed);
            scanFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", Device);
            Statistic.AddCounter(Device, scanFlatbed);

            Commons.Counters.Counter scanADFDuplex = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToADFDuplex);
            scanADFDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", Device);
            Statistic.AddCounter(Device, scanADFDuplex);
        }

        /// <summary>
        /// Splits the reply on hyphens, or on spaces when that gives a single token, and parses
        /// each token as a hex byte: '01-04-00' yields 0x01, 0x04, 0x00. Any token that isn't a
        /// one-byte hex value makes byte.Parse throw, and LoadSuppliesList wraps that in its own
        /// exception.
        /// </summary>
        private static List<byte> ReadbyteInfoMaintenace(string brInfoMaintenance)
        {
            List<byte> listBytes = new List<byte>();

            string[] arrayBytes = null;
            arrayBytes = brInfoMaintenance.Trim().Split('-');
            if (arrayBytes.Length == 1)
            {
                arrayBytes = brInfoMaintenance.Trim().Split(' ');
            }

            foreach (string caracter in arrayBytes)
            {
                listBytes.Add(byte.Parse(caracter, System.Globalization.NumberStyles.HexNumber));
            }

            return listBytes;
        }
    }
}
