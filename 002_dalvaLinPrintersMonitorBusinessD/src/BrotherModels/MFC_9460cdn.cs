/*
 * Reads this model's usage counters over SNMP and registers each one with Statistic.AddCounter;
 * supply loading is handed to HL5340D's loader, built on the same device. The general counter gets
 * its total from OidGeneral and its colour and mono split from a dash-separated hex block. Print,
 * copy and received-fax counters each read a total and a colour count and derive mono from them.
 * The scan counter sums three entries. A table walk then adds one counter per row, with the
 * counter type chosen by that row's numeric code.
 */
using System;
using System.Globalization;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
	public class MFC_9460cdn : BrotherStatistics
	{
		public MFC_9460cdn(PrinterDevice printerDevice)
		{
			pd = printerDevice;
		}

		public override void LoadSuppliesList()
		{
			// Supplies come from HL5340D's logic on the same pd, so a change in that class also
			// changes this model.
			new HL5340D(pd).LoadSuppliesList();
		}

		public override void LoadCountersList()
		{
			var general = new Counter(CounterType.General);

			general.Total = SnmpHelper.GetResponseInt32(OidGeneral, pd);
			// This has to run after general.Total is set, because mono is computed as Total minus
			// the colour value it parses.
			SetMonoFromHex(general);
			Statistic.AddCounter(pd, general);

			var print = new Counter(CounterType.Print);
			print.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", pd);
			print.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", pd);
			// Mono is whatever the total does not count as colour: a total of 1000 with 300 colour
			// gives 700 mono.
			print.Mono = print.Total - print.Color;
			Statistic.AddCounter(pd, print);

			var copy = new Counter(CounterType.Copy);
			copy.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", pd);
			copy.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", pd);
			copy.Mono = copy.Total - copy.Color;
			Statistic.AddCounter(pd, copy);

			var faxreceived = new Counter(CounterType.FaxReceived);
			faxreceived.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", pd);
			faxreceived.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", pd);
			faxreceived.Mono = faxreceived.Total - faxreceived.Color;
			Statistic.AddCounter(pd, faxreceived);

			var scan = new Counter(CounterType.Scan);
			string oidScan = ".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.";
			// Sub-indices 1, 2 and 3 are read and summed into one scan total.
			for (int i = 1; i < 4; i++)
			{
				scan.Total = scan.Total + SnmpHelper.GetResponseInt32(oidScan + i.ToString(), pd);
			}
			Statistic.AddCounter(pd, scan);

			// The probe reads index 1, 2, … until a response is null or empty. If indices 1 to 4
			// answer and 5 is empty, total ends at 5 and the loop below visits 1 to 4. If index 1
			// is already empty, the loop below does nothing.
			int total = 0;
			do
			{
				total++;
			}
			while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + total.ToString(), pd)?.ToString()));

			for (int i = 1; i < total; i++)
			{
				int siz = 0;
				// Column .2 of row i holds the row's code, and column .3 of the same row holds its
				// count.
				if (int.TryParse(SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i.ToString(), pd).ToString(), out siz))
				{
					// Several codes map to one counter type, so one type can be added more than
					// once. Codes not listed add no counter.
					switch (siz)
					{
						case 999:
							Counter unk = new Counter(CounterType.UnknownPaper);
							unk.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, unk);
							break;
						case 26:
						case 893:
						case 894:
						case 898:
							Counter a4 = new Counter(CounterType.A4);
							a4.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, a4);
							break;
						case 27:
							Counter a3 = new Counter(CounterType.A3);
							a3.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, a3);
							break;
						case 25:
						case 910:
							Counter a5 = new Counter(CounterType.A5);
							a5.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, a5);
							break;
						case 46:
							Counter b4 = new Counter(CounterType.B4);
							b4.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, b4);
							break;
						case 45:
						case 100:
						case 899:
							Counter b5 = new Counter(CounterType.B5);
							b5.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, b5);
							break;
						case 890:
							Counter ledger = new Counter(CounterType.Ledger);
							ledger.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, ledger);
							break;
						case 891:
							Counter a3AndMore = new Counter(CounterType.A3AndBiggerSizes);
							a3AndMore.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, a3AndMore);
							break;
						case 2:
						case 892:
							Counter letter = new Counter(CounterType.Letter);
							letter.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, letter);
							break;
						case 3:
						case 909:
							Counter legal = new Counter(CounterType.Legal);
							legal.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, legal);
							break;
						case 1:
						case 895:
							Counter exe = new Counter(CounterType.Executive);
							exe.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, exe);
							break;
						case 903:
							Counter folio = new Counter(CounterType.Folio);
							folio.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), pd);
							Statistic.AddCounter(pd, folio);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Splits the hex block on '-' and joins tokens 10 to 13 into one hex number used as the
		/// colour count. For example, "00","00","01","2C" gives 0x12C = 300, and with a total of
		/// 1000 mono becomes 700. With fewer than 14 tokens the string stays empty, TryParse fails
		/// and the counter is left unchanged.
		/// </summary>
		private void SetMonoFromHex(Counter counter)
		{
			string hexCode = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0", pd).ToString();
			if (hexCode != null)
			{
				string[] teste = hexCode.Split('-');
				string numberColor = string.Empty;
				int color;

				if (teste.Length >= 14)
				{
					for (int i = 10; i <= 13; i++)
						numberColor = numberColor + teste[i].ToString();
				}

				if (int.TryParse(numberColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out color))
				{
					counter.Color = color;
					counter.Mono = counter.Total - counter.Color;
				}

			}
		}
	}
}
