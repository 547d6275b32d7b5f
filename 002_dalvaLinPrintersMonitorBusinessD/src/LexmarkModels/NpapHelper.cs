using System.Net;
using System.Net.Sockets;
using System.Text;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Asks a printer about its supplies over NPAP, the Network Printing Alliance Protocol of
    /// IEEE 1284.1 (TIP/SI), in UDP datagrams to port 9300. A packet is the start byte 0xA5, the
    /// length of the rest of the packet (two bytes, high byte first), a flags byte, the command
    /// and its data; the answer has the same header with the response bit 0x80 set in the flags.
    /// The supply queries are the manufacturer-unique command 0xE0 with a sub-command byte: 0x01
    /// answers one byte per supply, its remaining share in percent, and 0x02 the supplies' serial
    /// numbers as text separated by NUL bytes, both in the order of the printer's supplies.
    /// </summary>
    public class NpapHelper
    {
        private const int NpapPort = 9300;
        private const byte StartOfPacket = 0xA5;
        private const byte SuppliesCommand = 0xE0;
        private const byte StatusSubCommand = 0x01;
        private const byte SerialNumberSubCommand = 0x02;

        private readonly string _ipAddress;

        public NpapHelper(string ipAddress)
        {
            _ipAddress = ipAddress;
            SuppliesSerialNumbers = new List<string>();
        }

        /// <summary>
        /// The serial numbers read by LoadSuppliesSerialNumber.
        /// </summary>
        public List<string> SuppliesSerialNumbers { get; private set; }

        /// <summary>
        /// The remaining share in percent of each supply.
        /// </summary>
        public List<int> GetAllSuppliesStatus()
        {
            return Request(StatusSubCommand).Select(b => (int)b).ToList();
        }

        public void LoadSuppliesSerialNumber()
        {
            SuppliesSerialNumbers = Encoding.ASCII.GetString(Request(SerialNumberSubCommand)).Split('\0', StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Sends one supplies query and gives the data of the answer (what follows the six header
        /// bytes); no answer within three seconds throws.
        /// </summary>
        private byte[] Request(byte subCommand)
        {
            using UdpClient client = new UdpClient();
            client.Client.ReceiveTimeout = 3000;

            byte[] packet = { StartOfPacket, 0x00, 0x03, 0x00, SuppliesCommand, subCommand };
            client.Send(packet, packet.Length, _ipAddress, NpapPort);

            IPEndPoint sender = null;
            byte[] answer = client.Receive(ref sender);
            int length = answer[1] * 256 + answer[2];

            return answer.Skip(6).Take(length - 3).ToArray();
        }
    }
}
