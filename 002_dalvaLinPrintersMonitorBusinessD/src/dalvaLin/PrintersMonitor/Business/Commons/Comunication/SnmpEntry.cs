/*
 * Bundles the SNMP settings used to query one device: protocol version, timeout and retry counts,
 * the read and write community strings, and the SNMPv3 user, passwords, context, digest and
 * privacy protocol. It only stores values. UseAuthentication and UsePrivacy are separate
 * properties from AuthenticationHash and AuthenticationLevel, and this class does not tie them
 * together.
 */
using NDDigital.Core.Net.Protocols.SNMP;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication.Enums;

namespace dalvaLin.PrintersMonitor.Business.Commons.Comunication
{
    public class SnmpEntry
    {

        public int Id { get; set; }
        public string Name { get; set; }
        public SnmpVersion Version { get; set; }
        public int Timeout { get; set; }
        public int Retries { get; set; }
        public string CommunityRead { get; set; }
        public string CommunityWrite { get; set; }
        public string UserReadV3 { get; set; }
        public string PassWordUserReadV3 { get; set; }
        public string PrivacyPassword { get; set; }
        public string ContextName { get; set; }
        /// <summary>
        /// The constructor does not assign UseAuthentication, UsePrivacy or IsDefault, so they
        /// start as false.
        /// </summary>
        public bool UseAuthentication { get; set; }
        public bool UsePrivacy { get; set; }
        public AuthenticationDigests AuthenticationHash { get; set; }
        public PrivacyProtocols AuthenticationLevel { get; set; }
        public int SnmpV3WaitInterval { get; set; }
        public bool IsDefault { get; set; }

        //Default constructor

        public SnmpEntry()
        {
            // Defaults are version 1 with 3 retries, the "public"/"private" community pair, no v3
            // digest or privacy protocol, empty v3 strings and a zero v3 wait interval.
            Id = 0;
            Name = string.Empty;
            Version = SnmpVersion.V1;
            Timeout = 3000; // 3 segundos de Timeout
            Retries = 3;
            CommunityRead = "public";
            CommunityWrite = "private";
            UserReadV3 = string.Empty;
            PassWordUserReadV3 = string.Empty;
            ContextName = string.Empty;
            PrivacyPassword = string.Empty;
            AuthenticationHash = AuthenticationDigests.None;
            AuthenticationLevel = PrivacyProtocols.None;
            SnmpV3WaitInterval = 0;
        }
    }
}
