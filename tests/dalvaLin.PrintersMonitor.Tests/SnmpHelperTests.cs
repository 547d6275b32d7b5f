/*
 * Checks SnmpHelper's read calls against the simulated printer answering the community "lumen":
 * single gets, integer gets with a fallback, raw byte gets, GetNext walks and a bulk get. Each
 * test reads through the one device field, and the v1 test builds a separate device so it can
 * change its version. The last two tests aim at a host or a community that gets no reply and
 * expect GetResponse to throw SnmpException. The first of them also shows GetResponseInt32
 * returning the fallback it is given instead of throwing.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// SnmpHelper against the simulated printer "lumen" (stubs/printers/lumen.snmprec).
    /// </summary>
    public class SnmpHelperTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh device and
        /// none sees another's changes.
        /// </summary>
        private readonly PrinterDevice _lumen = SimulatedPrinters.Device("lumen");

        [Fact]
        public void GetResponse_gives_text_as_string_and_other_octets_as_OctetString()
        {
            // A text value comes back as a plain string, so it compares equal to a string literal.
            Assert.Equal("LMN0042731", SnmpHelper.GetResponse(".1.3.6.1.2.1.43.5.1.1.17.1", _lumen));

            // These five bytes, which include 0xFF and a zero byte, come back as an OctetString
            // rather than a string, and Value holds them unchanged.
            var octets = Assert.IsType<OctetString>(SnmpHelper.GetResponse(".1.3.6.1.4.1.99999.2.1.0", _lumen));
            Assert.Equal(new byte[] { 0x01, 0x02, 0xFF, 0x00, 0xE7 }, octets.Value);
            // An OID the printer does not hold gives null, not an exception.
            Assert.Null(SnmpHelper.GetResponse(".1.3.6.1.2.1.1.99.0", _lumen));
        }

        [Fact]
        public void GetResponseInt32_reads_numbers_and_falls_back_when_there_is_none()
        {
            Assert.Equal(48213, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.10.2.1.4.1.1", _lumen));
            // A negative value such as -3 is returned as is and is not replaced by the fallback.
            Assert.Equal(-3, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.6", _lumen));
            // With no value at that OID and no fallback passed, the result is 0.
            Assert.Equal(0, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.1.99.0", _lumen));
            // This OID holds the text serial "LMN0042731", which is not a number, so the given
            // fallback 7 is returned.
            Assert.Equal(7, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.5.1.1.17.1", _lumen, 7));
        }

        [Fact]
        public void GetResponseArray_gives_the_raw_bytes()
        {
            Assert.Equal(new byte[] { 0x01, 0x02, 0xFF, 0x00, 0xE7 }, SnmpHelper.GetResponseArray(".1.3.6.1.4.1.99999.2.1.0", _lumen));
        }

        [Fact]
        public void GetNextResponse_walks_a_table_to_its_end_and_past_the_last_object()
        {
            string oid = ".1.3.6.1.2.1.43.18.1.1.8";
            var descriptions = new List<string>();
            // GetNextResponse moves oid forward through ref and returns the value found there, so
            // the loop stores a value only after checking that the updated oid is still inside the
            // column.
            object value = SnmpHelper.GetNextResponse(ref oid, _lumen);

            // The trailing dot stops the prefix from matching a column whose number only begins
            // with 8.
            while (oid.StartsWith(".1.3.6.1.2.1.43.18.1.1.8."))
            {
                descriptions.Add(value.ToString());
                value = SnmpHelper.GetNextResponse(ref oid, _lumen);
            }

            Assert.Equal(new[] { "Cover open", "Magenta toner low" }, descriptions);
            // After the last row, oid has moved into the next column, and that move is what ended
            // the loop.
            Assert.Equal(".1.3.6.1.2.1.43.18.1.1.9.1.1", oid);

            oid = ".1.3.6.1.4.1.99999.2.2.0";
            // Going past the printer's last object gives null and sets oid to an empty string,
            // which also fails any prefix test and ends a walk.
            Assert.Null(SnmpHelper.GetNextResponse(ref oid, _lumen));
            Assert.Equal(string.Empty, oid);
        }

        [Fact]
        public void GetNextResponse_over_v1_ends_the_walk_the_same_way()
        {
            PrinterDevice lumenV1 = SimulatedPrinters.Device("lumen");
            lumenV1.SnmpEntry.Version = SnmpVersion.V1;
            string oid = ".1.3.6.1.4.1.99999.2.2.0";

            Assert.Null(SnmpHelper.GetNextResponse(ref oid, lumenV1));
            Assert.Equal(string.Empty, oid);
        }

        [Fact]
        public void GetBulkResponse_maps_each_oid_to_its_text()
        {
            // With 0 and 3 after the OID list, three successors of the column come back, each
            // keyed by its full OID with the value as text.
            var values = Assert.IsType<Dictionary<string, string>>(
                SnmpHelper.GetBulkResponse(new[] { ".1.3.6.1.2.1.43.11.1.1.6.1" }, 0, 3, _lumen));

            Assert.Equal(new[] { ".1.3.6.1.2.1.43.11.1.1.6.1.1", ".1.3.6.1.2.1.43.11.1.1.6.1.2", ".1.3.6.1.2.1.43.11.1.1.6.1.3" }, values.Keys);
            Assert.Equal("Cyan Toner Cartridge LX-C200", values[".1.3.6.1.2.1.43.11.1.1.6.1.2"]);
        }

        [Fact]
        public void A_printer_that_does_not_answer_throws_and_falls_back_to_the_default()
        {
            var silent = new PrinterDevice
            {
                IpAddressResolved = "127.0.0.9",
                SnmpEntry = new SnmpEntry { Timeout = 200, Retries = 1 }
            };

            Assert.Throws<SnmpException>(() => SnmpHelper.GetResponse(".1.3.6.1.2.1.1.1.0", silent));
            Assert.Equal(-1, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.10.2.1.4.1.1", silent, -1));
        }

        [Fact]
        public void A_wrong_community_gets_no_answer()
        {
            // The simulator picks its record by community, so an unknown community gets no reply
            // and GetResponse throws.
            PrinterDevice stranger = SimulatedPrinters.Device("no-such-printer");
            stranger.SnmpEntry.Timeout = 300;

            Assert.Throws<SnmpException>(() => SnmpHelper.GetResponse(".1.3.6.1.2.1.1.1.0", stranger));
        }
    }
}
