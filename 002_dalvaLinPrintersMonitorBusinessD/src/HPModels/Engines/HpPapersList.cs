/*
 * Builds a list of HP paper-usage entries for one device by walking an SNMP subtree and then
 * reading five fixed scan entries. GetPaperList drives the walk with SnmpHelper.GetNextResponse,
 * which moves the OID it is given by reference forward. It passes each qualifying OID and its
 * value to GetPaper. GetPaper splits the OID into dot-separated parts and turns fixed positions
 * into color, media type and paper type text through the three small mapping helpers.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    public class HpPapersList
    {
        public List<HpPaper> GetPaperList(PrinterDevice printerDevice)
        {
            var papers = new List<HpPaper>();

            string oid = ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.1.1";
            // oid is overwritten with the OID of the value just returned, and the loop condition
            // tests that new OID.
            var result = SnmpHelper.GetNextResponse(ref oid, printerDevice);

            // The walk ends when the returned OID no longer contains the subtree prefix, which is
            // a substring test, or when a response is null. Each pass costs one more request to
            // the device.
            while (oid.Contains("1.3.6.1.4.1.11.2.3.9.4.2.1.1.16"))
            {
                if (result == null) break;

                string[] recordPaths = oid.Split('.');

                //is paper because hp documentation
                if (recordPaths.Length > 19)
                {
                    if (recordPaths[16] == "1" || recordPaths[16] == "3")
                    {
                        papers.Add(GetPaper(oid, result));
                    }
                }

                // Moving to the next OID here is what lets the loop progress toward its end
                // condition.
                result = SnmpHelper.GetNextResponse(ref oid, printerDevice);
            }

            // The scan entries are read directly, not walked. An entry with a null response is
            // left out of the list.
            var paperScan1 = new HpPaper();
            paperScan1.OID = "1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.2.1.1";
            paperScan1.Value = SnmpHelper.GetResponse(paperScan1.OID, printerDevice)?.ToString();
            paperScan1.MediaType = "Simplex";
            paperScan1.PaperType = "Scan";
            paperScan1.Color = "Scan";
            if (paperScan1.Value != null) papers.Add(paperScan1);

            var paperScan2 = new HpPaper();
            paperScan2.OID = "1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.2.1.3";
            paperScan2.Value = SnmpHelper.GetResponse(paperScan2.OID, printerDevice)?.ToString();
            paperScan2.MediaType = "Duplex";
            paperScan2.PaperType = "Scan";
            paperScan2.Color = "Scan";
            if (paperScan2.Value != null) papers.Add(paperScan2);

            var paperScan3 = new HpPaper();
            paperScan3.OID = "1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.2.2";
            paperScan3.Value = SnmpHelper.GetResponse(paperScan3.OID, printerDevice)?.ToString();
            paperScan3.MediaType = "ALL";
            paperScan3.PaperType = "Scan";
            paperScan3.Color = "Scan";
            if (paperScan3.Value != null) papers.Add(paperScan3);


            var paperScan4 = new HpPaper();
            paperScan4.OID = "1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.89";
            paperScan4.Value = SnmpHelper.GetResponse(paperScan4.OID, printerDevice)?.ToString();
            paperScan4.MediaType = "To-Folder";
            paperScan4.PaperType = "Scan";
            paperScan4.Color = "Scan";
            if (paperScan4.Value != null) papers.Add(paperScan4);


            var paperScan5 = new HpPaper();
            paperScan5.OID = "1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.62";
            paperScan5.Value = SnmpHelper.GetResponse(paperScan5.OID, printerDevice)?.ToString();
            paperScan5.MediaType = "fax/send";
            paperScan5.PaperType = "Scan";
            paperScan5.Color = "Scan";
            if (paperScan5.Value != null) papers.Add(paperScan5);

            return papers;
        }

        private HpPaper GetPaper(string currentOid, object result)
        {
            // result cannot be null here because the walk breaks on a null response before calling
            // GetPaper.
            var paper = new HpPaper {OID = currentOid, Value = result.ToString()};

            string[] recordPaths = currentOid.Split('.');

            // Example: parts 16, 18 and 19 all "1", as in the start OID, give Mono, Simplex and
            // the name of Papers value 1.
            paper.Color = GetColor(recordPaths[16]);
            paper.MediaType = GetMediaType(recordPaths[18]);
            paper.PaperType = GetPaperType(recordPaths[19]);
            return paper;
        }

        private string GetPaperType(string value)
        {
            // A non-numeric part throws FormatException out of GetPaperList. A number with no
            // matching enum member comes back as its digits.
            var paperType = (Papers) Convert.ToInt32(value);
            return paperType.ToString();
        }

        private string GetColor(string value)
        {
            // Only "1" is Mono, and the walk only lets "1" or "3" through, so "3" always yields
            // Color.
            if (value == "1") return "Mono";
            return "Color";
        }

        private string GetMediaType(string value)
        {
            // Any value other than "1" or "3" is reported as "Dimplex".
            if (value == "1") return "Simplex";
            if (value == "3") return "Duplex";
            return "Dimplex";
        }
    }
}
