/*
 * Reads the serial number of the simulated "lumen" printer over SNMP v3 at each security level: no
 * authentication, MD5 or SHA1 authentication, and SHA1 with five privacy protocols. Each case
 * builds its device through Lumen, which sets the v3 fields on a device from SimulatedPrinters. A
 * wrong password is expected to make GetResponse throw and GetResponseInt32 return its fallback.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication.Enums;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// SnmpHelper over SNMP v3 against the simulated printer "lumen", picked by the context name,
    /// with the v3 users .ci/run gives snmpsimd.
    /// </summary>
    public class SnmpV3Tests
    {
        private const string SerialNumber = ".1.3.6.1.2.1.43.5.1.1.17.1";

        /// <summary>
        /// None turns authentication or privacy off, and any other value turns it on. The privacy
        /// protocol goes into AuthenticationLevel, and the privacy password is fixed, so a case can
        /// vary only the user, the hash, the protocol and the user password.
        /// </summary>
        private static PrinterDevice Lumen(string user, AuthenticationDigests hash, PrivacyProtocols privacy, string password = "authpass123")
        {
            PrinterDevice lumen = SimulatedPrinters.Device("lumen");
            SnmpEntry entry = lumen.SnmpEntry;
            entry.Version = SnmpVersion.V3;
            entry.ContextName = "lumen";
            entry.UserReadV3 = user;
            entry.UseAuthentication = hash != AuthenticationDigests.None;
            entry.AuthenticationHash = hash;
            entry.PassWordUserReadV3 = password;
            entry.UsePrivacy = privacy != PrivacyProtocols.None;
            entry.AuthenticationLevel = privacy;
            entry.PrivacyPassword = "privpass123";
            return lumen;
        }

        [Fact]
        public void NoAuthNoPriv_reads_the_printer()
        {
            Assert.Equal("LMN0042731", SnmpHelper.GetResponse(SerialNumber, Lumen("noauth", AuthenticationDigests.None, PrivacyProtocols.None)));
        }

        [Theory]
        [InlineData("authmd5", AuthenticationDigests.MD5)]
        [InlineData("authsha", AuthenticationDigests.SHA1)]
        public void AuthNoPriv_reads_the_printer(string user, AuthenticationDigests hash)
        {
            Assert.Equal("LMN0042731", SnmpHelper.GetResponse(SerialNumber, Lumen(user, hash, PrivacyProtocols.None)));
        }

        [Theory]
        [InlineData("privdes", PrivacyProtocols.DES)]
        [InlineData("privaes128", PrivacyProtocols.AES128)]
        [InlineData("privaes192", PrivacyProtocols.AES192)]
        [InlineData("privaes256", PrivacyProtocols.AES256)]
        [InlineData("priv3des", PrivacyProtocols.TripleDES)]
        public void AuthPriv_reads_the_printer_with_each_privacy_protocol(string user, PrivacyProtocols privacy)
        {
            // All five privacy cases use SHA1 authentication with the same passwords, so only the
            // user and the protocol change between rows.
            Assert.Equal("LMN0042731", SnmpHelper.GetResponse(SerialNumber, Lumen(user, AuthenticationDigests.SHA1, privacy)));
        }

        [Fact]
        public void A_wrong_password_throws_and_falls_back_to_the_default()
        {
            // This is the same user and hash as the working SHA1 case with only the password
            // changed, so the failure can only come from the password.
            PrinterDevice intruder = Lumen("authsha", AuthenticationDigests.SHA1, PrivacyProtocols.None, "wrongpass123");

            Assert.Throws<SnmpException>(() => SnmpHelper.GetResponse(SerialNumber, intruder));
            // The same failure does not throw from GetResponseInt32, which returns the fallback 7
            // instead.
            Assert.Equal(7, SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.10.2.1.4.1.1", intruder, 7));
        }
    }
}
