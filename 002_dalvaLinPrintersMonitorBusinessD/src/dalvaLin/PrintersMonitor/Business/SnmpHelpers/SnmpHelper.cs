using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using NDDigital.Core.Net.Protocols.SNMP;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication.Enums;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.SnmpHelpers
{
    /// <summary>
    /// Reads a printer over SNMP: the address is the device's IpAddressResolved and the settings
    /// its SnmpEntry (a default entry when it has none).
    /// </summary>
    public static class SnmpHelper
    {
        private const int SnmpPort = 161;
        // The v1 error status of an object the agent does not have.
        private const int NoSuchName = 2;

        /// <summary>
        /// SNMP GET. Numbers come back as numbers, printable text as string, other octets as
        /// OctetString; null when the agent has no such object. A printer that does not answer, or
        /// answers with an error, throws.
        /// </summary>
        public static object GetResponse(string oid, PrinterDevice printerDevice)
        {
            try
            {
                return ToValue(CreateClient(printerDevice).Get(oid).First());
            }
            catch (SnmpException e) when (e.ErrorStatus == NoSuchName)
            {
                return null;
            }
        }

        /// <summary>
        /// SNMP GET of a number; 0 when the read fails or is not a number.
        /// </summary>
        public static int GetResponseInt32(string oid, PrinterDevice printerDevice)
        {
            return GetResponseInt32(oid, printerDevice, 0);
        }

        /// <summary>
        /// SNMP GET of a number; defaultValue when the read fails or is not a number.
        /// </summary>
        public static int GetResponseInt32(string oid, PrinterDevice printerDevice, int defaultValue)
        {
            try
            {
                object value = GetResponse(oid, printerDevice);

                if (value is int || value is uint || value is ulong)
                {
                    return unchecked((int)Convert.ToInt64(value));
                }

                if (value is string text && int.TryParse(text.Trim(), out int number))
                {
                    return number;
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// SNMP GET of an OCTET STRING as its raw bytes; null when the value is not one.
        /// </summary>
        public static object GetResponseArray(string oid, PrinterDevice printerDevice)
        {
            SnmpVariable variable = CreateClient(printerDevice).Get(oid).First();
            return variable.Value as byte[];
        }

        /// <summary>
        /// SNMP GET-NEXT. oid is replaced by the OID returned, with a leading dot; past the end
        /// of the agent's view it becomes empty and null is returned.
        /// </summary>
        public static object GetNextResponse(ref string oid, PrinterDevice printerDevice)
        {
            SnmpVariable variable;

            try
            {
                variable = CreateClient(printerDevice).GetNext(oid).First();
            }
            catch (SnmpException e) when (e.ErrorStatus == NoSuchName)
            {
                // SNMP v1 ends a walk with noSuchName.
                oid = string.Empty;
                return null;
            }

            if (variable.Type == SnmpValueType.EndOfMibView)
            {
                oid = string.Empty;
                return null;
            }

            oid = "." + variable.Oid;
            return ToValue(variable);
        }

        /// <summary>
        /// SNMP GET-BULK: a Dictionary&lt;string, string&gt; of each OID returned (with a leading
        /// dot) to its value as text, in the agent's order.
        /// </summary>
        public static object GetBulkResponse(string[] oids, int nonRepeaters, int maxRepetitions, PrinterDevice printerDevice)
        {
            var values = new Dictionary<string, string>();

            foreach (SnmpVariable variable in CreateClient(printerDevice).GetBulk(oids, nonRepeaters, maxRepetitions))
            {
                string key = "." + variable.Oid;

                if (variable.Type != SnmpValueType.EndOfMibView && !values.ContainsKey(key))
                {
                    values.Add(key, Convert.ToString(ToValue(variable)));
                }
            }

            return values;
        }

        private static SnmpClient CreateClient(PrinterDevice printerDevice)
        {
            SnmpEntry entry = printerDevice.SnmpEntry ?? new SnmpEntry();
            var agent = new IPEndPoint(Dns.GetHostAddresses(printerDevice.IpAddressResolved).First(), SnmpPort);
            var client = new SnmpClient(agent, entry.Version, entry.CommunityRead, entry.Timeout, entry.Retries);

            if (entry.Version == SnmpVersion.V3)
            {
                // A v3 printer is given SnmpV3WaitInterval milliseconds before each request.
                Thread.Sleep(entry.SnmpV3WaitInterval);
                client.Security = new SnmpV3Security
                {
                    UserName = entry.UserReadV3,
                    AuthProtocol = entry.UseAuthentication ? (AuthProtocol)(int)entry.AuthenticationHash : AuthProtocol.None,
                    AuthPassword = entry.PassWordUserReadV3,
                    PrivProtocol = entry.UsePrivacy ? (PrivProtocol)(int)entry.AuthenticationLevel : PrivProtocol.None,
                    PrivPassword = entry.PrivacyPassword,
                    ContextName = entry.ContextName
                };
            }

            return client;
        }

        private static object ToValue(SnmpVariable variable)
        {
            switch (variable.Value)
            {
                case byte[] octets:
                    return IsPrintable(octets) ? Encoding.ASCII.GetString(octets).TrimEnd('\0') : new OctetString(octets);
                case IPAddress address:
                    return address.ToString();
                default:
                    return variable.Value;
            }
        }

        /// <summary>
        /// Text is printable ASCII with tabs and line breaks, and may end in NUL bytes.
        /// </summary>
        private static bool IsPrintable(byte[] octets)
        {
            int length = octets.Length;

            while (length > 0 && octets[length - 1] == 0)
            {
                length--;
            }

            for (int i = 0; i < length; i++)
            {
                byte b = octets[i];
                if ((b < 0x20 || b > 0x7E) && b != '\t' && b != '\r' && b != '\n')
                {
                    return false;
                }
            }

            return true;
        }
    }
}
