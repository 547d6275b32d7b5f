/*
 * Turns a delimited hex string into a list of fixed-width records, each made of an id, a tag, a
 * byte count and a value. After cleaning the edges, the tokens are cut into rows of `groups`
 * cells. Each row's value is the concatenation of its first Length value tokens, parsed as one hex
 * number. GetCorrectBrotherStatus then rewrites the value according to which id list the record's
 * id falls in. Any failure while filling or parsing the rows makes Split return null instead of a
 * partial list.
 */
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers
{
	public class BrotherHexInfo
	{
		public BrotherHexId Id { get; set; }
		public byte Tag { get; set; }
		public byte Length { get; set; }
		public int Value { get; set; }

		/// <summary>
		/// The input must be non-empty after trimming, since its first character is indexed. A
		/// leading '-' or '\\' and a trailing '-' are dropped. If the text starts with '5' followed
		/// by 'c' or 'C', its first three characters are also removed.
		/// </summary>
		public static List<BrotherHexInfo> Split(string hexCode, char splitter, int groups)
		{
			List<BrotherHexInfo> lstInfos = new List<BrotherHexInfo>();
			hexCode = hexCode.TrimEnd().TrimStart();

			if (hexCode[0] == '-' || hexCode[0] == '\\')
				hexCode = hexCode.Remove(0, 1);

			if (hexCode[hexCode.Length - 1] == '-')
				hexCode = hexCode.Remove(hexCode.Length - 1, 1);

			if (hexCode[0].ToString() == "5")
				if (hexCode[1].ToString().ToLower() == "c")
					hexCode = hexCode.Remove(0, 3);

			string[] arrHex = hexCode.Split(splitter);
			if (arrHex.Length > 0)
			{
				// The row count is truncated, so leftover tokens are ignored: 15 tokens with
				// groups 7 give 2 rows and drop the last token.
				string[,] masterArray = new string[Math.Abs(arrHex.Length / groups), groups];

				int arCounter = 0;
				if (masterArray.Length > 0)
				{
					try
					{
						// This loop fills each row in turn and stops at the end of the input.
						for (int i = 0; i < masterArray.GetLength(0); i++)
						{
							for (int j = 0; j < groups; j++)
							{
								// This break leaves only the inner loop. Remaining cells stay
								// null, and later parsing of those cells fails into the null
								// return.
								if (arCounter >= arrHex.Length) break;
								masterArray[i, j] = arrHex[arCounter];
								arCounter++;
							}
						}
					}
					catch
					{
						//The structure is not changed, should return.
						return null;
					}

					try
				{
						for (int i = 0; i < masterArray.GetLength(0); i++)
					{
						BrotherHexInfo info = new BrotherHexInfo();
							info.Id = (BrotherHexId)byte.Parse(masterArray[i, 0], System.Globalization.NumberStyles.AllowHexSpecifier);
							info.Tag = byte.Parse(masterArray[i, 1], System.Globalization.NumberStyles.AllowHexSpecifier);
							info.Length = byte.Parse(masterArray[i, 2], System.Globalization.NumberStyles.AllowHexSpecifier);

						string valueHex = string.Empty;
						// A row with length 4 and tokens "00","00","01","F4" yields "000001F4" =
						// 500. If 3 + Length exceeds groups, indexing throws and the method
						// returns null.
						for (int x = 0; x < info.Length; x++)
						{
								valueHex = valueHex + masterArray[i, 3 + x];
						}

						// A Length of 0 leaves valueHex empty, which makes int.Parse throw, so the
						// whole result becomes null.
						info.Value = int.Parse(valueHex, System.Globalization.NumberStyles.AllowHexSpecifier);
							GetCorrectBrotherStatus(ref info);

							lstInfos.Add(info);
					}
					}
					catch
					{
						//The structure is not changed, should return.
						return null;
					}
				}
			}

			return lstInfos;
		}

		/// <summary>
		/// For ids in the first list, value 1 becomes -3, 2 becomes -100, 3, 5 and 6 become 0, and
		/// 4 becomes -2; any other value is left as is. For ids in the second list the value is
		/// divided by 100 with integer truncation, so 250 becomes 2. Ids in neither list are
		/// unchanged.
		/// </summary>
		private static void GetCorrectBrotherStatus(ref BrotherHexInfo info)
		{
			int[] installedZeroIds = new int[]
			{
				49, 50, 51, 52, 53, 54, 55, 81, 82, 83, 85, 86, 87, 88, 89, 99, 102, 104, 118, 119, 120, 127
			};

			int[] yesNoIds = new int[]
			{
				65, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 121, 122, 123, 124, 125, 128, 129, 130, 131, 132, 133, 161, 162, 163, 164
			};

			if (Array.IndexOf(installedZeroIds, (int)info.Id) > -1)
			{
				if (info.Value == 1)
				{
					info.Value = -3;
					return;
				}
				if(info.Value == 2)
				{
					info.Value = -100;
					return;
				}
				if (info.Value == 3 || info.Value == 5 || info.Value == 6)
				{
					info.Value = 0;
					return;
				}
				if (info.Value == 4)
				{
					info.Value = -2;
					return;
				}
			}
			else if (Array.IndexOf(yesNoIds, (int)info.Id) > -1)
			{
				info.Value = info.Value / 100;
			}
		}
	}
}
