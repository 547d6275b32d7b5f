/*
 * Fills the shared PrinterDevice given to the constructor with SNMP data for one Brother model.
 * Capability flags are fixed. Counters are built from scratch: first a fixed set of job counters,
 * then per-paper-size counters found by probing a private table until a row stops answering.
 * Supplies are decoded from a private maintenance blob into bytes and parsed by
 * PrivateMibInfoMaintenance, and fuser, ink and laser-unit entries are then removed; a blank blob
 * falls back to the base loader. Counters are registered through Statistic.AddCounter, and
 * CountersList is not edited directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
	public class MFCL8850CDW : BrotherStatistics
	{
		/// <summary>
		/// Stores the device that every override queries through SnmpHelper and fills with results.
		/// </summary>
		public MFCL8850CDW(PrinterDevice printerDevice)
		{
			this.printerDevice = printerDevice;
		}

		public override void GetIsCopier()
		{
			this.printerDevice.IsCopier = true;
		}

		public override void GetIsFax()
		{
			this.printerDevice.IsFax = true;
		}

		/// <summary>
		/// IsColor being true matters later: the paper-size counters copy Total into Mono only when
		/// IsColor is false.
		/// </summary>
		public override void GetIsColor()
		{
			this.printerDevice.IsColor = true;
		}

		public override void GetIsDuplex()
		{
			this.printerDevice.IsDuplex = true;
		}

		public override void GetIsScan()
		{
			this.printerDevice.IsScan = true;
		}

		public override void LoadCountersList()
		{
			// The base counter loader is not called. Each counter is created here and registered
			// with Statistic.AddCounter, and only General uses the base class's OidGeneral.
			Counter counter = new Counter(CounterType.General);
			counter.Total = SnmpHelper.GetResponseInt32(base.OidGeneral, this.printerDevice);
			Statistic.AddCounter(this.printerDevice, counter);
			Counter counter2 = new Counter(CounterType.Copy);
			// Copy reads .4 as total, .5 as color and .6 as mono; Print further down reads
			// .1/.2/.3 in the same total, color, mono order.
			counter2.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.printerDevice);
			counter2.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this.printerDevice);
			counter2.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this.printerDevice);
			Statistic.AddCounter(this.printerDevice, counter2);
			Counter counter3 = new Counter(CounterType.Scan);
			// Scan has only a Total, the sum of three OIDs: replies of 10, 5 and 0 give 15.
			counter3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.printerDevice);
			counter3.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this.printerDevice);
			counter3.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this.printerDevice);
			Statistic.AddCounter(this.printerDevice, counter3);
			Counter counter4 = new Counter(CounterType.FaxReceived);
			// FaxReceived reads .7/.8/.9 as total, color and mono.
			counter4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this.printerDevice);
			counter4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", this.printerDevice);
			counter4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this.printerDevice);
			Statistic.AddCounter(this.printerDevice, counter4);
			Counter counter5 = new Counter(CounterType.Print);
			counter5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.printerDevice);
			counter5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.printerDevice);
			counter5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.printerDevice);
			Statistic.AddCounter(this.printerDevice, counter5);
			// num ends as the first table index whose paper-size cell is null or empty; num2
			// receives each parsed paper-size code.
			int num = 0;
			int num2 = 0;
			do
			{
				// Probing starts at index 1. If rows 1 to 3 answer and row 4 is empty, num is 4
				// and the loop below visits 1, 2 and 3. If row 1 is empty, num is 1 and no size
				// counters are added.
				num++;
			}
			while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + num, this.printerDevice)?.ToString()) && !string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + num, this.printerDevice)?.ToString()));
			for (int i = 1; i < num; i++)
			{
				// The .2.i cell must parse as an integer code. Rows that do not parse are skipped,
				// and so are codes that have no case below.
				if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i, this.printerDevice).ToString(), out num2))
				{
					// Several codes can map to one counter type; for example 26, 893 and 894 all
					// give A4. Each matching row adds its own counter, with the count taken from
					// the .3.i cell of the same row.
					switch (num2)
					{
					case 1:
					case 895:
					{
						Counter counter6 = new Counter(CounterType.Executive);
						counter6.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						// Mono mirrors Total only when IsColor is false. On color devices neither
						// Mono nor Color is assigned for size counters.
						if (!this.printerDevice.IsColor)
						{
							counter6.Mono = counter6.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter6);
						break;
					}
					case 2:
					case 892:
					{
						Counter counter7 = new Counter(CounterType.Letter);
						counter7.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter7.Mono = counter7.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter7);
						break;
					}
					case 3:
					case 909:
					{
						Counter counter8 = new Counter(CounterType.Legal);
						counter8.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter8.Mono = counter8.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter8);
						break;
					}
					case 25:
					case 910:
					{
						Counter counter9 = new Counter(CounterType.A5);
						counter9.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter9.Mono = counter9.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter9);
						break;
					}
					case 26:
					case 893:
					case 894:
					{
						Counter counter10 = new Counter(CounterType.A4);
						counter10.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter10.Mono = counter10.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter10);
						break;
					}
					case 27:
					{
						Counter counter11 = new Counter(CounterType.A3);
						counter11.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter11.Mono = counter11.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter11);
						break;
					}
					case 45:
					case 100:
					case 899:
					{
						Counter counter12 = new Counter(CounterType.B5);
						counter12.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter12.Mono = counter12.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter12);
						break;
					}
					case 46:
					{
						Counter counter13 = new Counter(CounterType.B4);
						counter13.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter13.Mono = counter13.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter13);
						break;
					}
					case 890:
					{
						Counter counter14 = new Counter(CounterType.Ledger);
						// Uses += on a new counter, so the result is the counter's starting Total
						// plus the reply.
						counter14.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter14.Mono = counter14.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter14);
						break;
					}
					case 891:
					{
						Counter counter15 = new Counter(CounterType.A3AndBiggerSizes);
						counter15.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter15.Mono = counter15.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter15);
						break;
					}
					case 898:
					{
						Counter counter16 = new Counter(CounterType.A4_Letter);
						counter16.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter16.Mono = counter16.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter16);
						break;
					}
					case 903:
					{
						Counter counter17 = new Counter(CounterType.Folio);
						counter17.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter17.Mono = counter17.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter17);
						break;
					}
					case 999:
					{
						Counter counter18 = new Counter(CounterType.UnknownPaper);
						counter18.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, this.printerDevice);
						if (!this.printerDevice.IsColor)
						{
							counter18.Mono = counter18.Total;
						}
						Statistic.AddCounter(this.printerDevice, counter18);
						break;
					}
					}
				}
			}
		}

		public override void LoadSuppliesList()
		{
			// If the private maintenance blob is blank, base.LoadSuppliesList is used instead and
			// nothing below runs.
			string text = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.printerDevice).ToString();
			if (text.Trim() == string.Empty)
			{
				base.LoadSuppliesList();
				return;
			}
			try
			{
				string[] array = null;
				// Without " ff" or "-ff" in the text (any case), the raw bytes are read again and
				// rendered as dash-separated hex.
				if (!text.ToLower().Contains(" ff") && !text.ToLower().Contains("-ff"))
				{
					text = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.printerDevice) as byte[]).Trim();
					// 0x20 bytes that follow 01-04, 01-03 or 01-02 become 0x00, longest pattern
					// first. That order zeroes a run such as 01-04-20-20-20 whole, instead of
					// leaving 01-04-00-20-20.
					text = text.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
					text = text.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
					text = text.Replace("01-02-20", "01-02-00");
				}
				array = text.Trim().Split(new char[]
				{
					'-'
				});
				// No dashes means the text was space-separated hex.
				if (array.Length == 1)
				{
					array = text.Trim().Split(new char[]
					{
						' '
					});
				}
				List<byte> list = new List<byte>();
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string text2 = array2[i];
					// byte.Parse throws FormatException on a non-hex or empty token, and the catch
					// below rethrows it.
					list.Add(byte.Parse(text2, NumberStyles.HexNumber));
				}
				PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(list);
				privateMibInfoMaintenance.DoParser();
				// A copy is placed on the device and enumerated, so removing from the parser's own
				// list does not disturb the loop. The copy is replaced at the end.
				this.printerDevice.SuppliesList = new List<Supply>(privateMibInfoMaintenance.SuppliesList);
				foreach (Supply current in this.printerDevice.SuppliesList)
				{
					// Case-insensitive substring tests drop entries containing "fuser unit", "ink"
					// or "laser unit". Other supplies keep the types the parser gave them.
					if (current.Description.ToLower().IndexOf("fuser unit") > -1)
					{
						privateMibInfoMaintenance.SuppliesList.Remove(current);
					}
					if (current.Description.ToLower().IndexOf("ink") > -1)
					{
						privateMibInfoMaintenance.SuppliesList.Remove(current);
					}
					if (current.Description.ToLower().IndexOf("laser unit") > -1)
					{
						privateMibInfoMaintenance.SuppliesList.Remove(current);
					}
				}
				// The filtered parser list becomes the device's final supply list.
				this.printerDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;
			}
			catch
			{
				// Rethrows with the original stack trace, so decode and SNMP failures reach the
				// caller unchanged.
				throw;
			}
		}
	}
}
