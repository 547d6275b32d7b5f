/*
 * Parses a delimited hex string into id, tag, length and value records, using the same row layout
 * and null-on-failure rule as BrotherHexInfo.Split. Before splitting into rows, it strips a header
 * whose size depends on the first token. Records are typed with BrotherHexNextCareID, and their
 * values are kept exactly as parsed, with no status rewriting.
 */
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers
{
	public class BrotherHexNextCare
	{
		public BrotherHexNextCareID Id { get; set; }
		public byte Tag { get; set; }
		public byte Length { get; set; }
		public int Value { get; set; }


		public static List<BrotherHexNextCare> Split(string hexCode, char splitter, int groups)
		{
			List<BrotherHexNextCare> lstInfos = new List<BrotherHexNextCare>();
			hexCode = hexCode.TrimEnd().TrimStart();

			if (hexCode[0] == '-' || hexCode[0] == '\\')
				hexCode = hexCode.Remove(0, 1);

			if (hexCode[hexCode.Length - 1] == '-')
				hexCode = hexCode.Remove(hexCode.Length - 1, 1);

			if (hexCode[0].ToString() == "5")
				if (hexCode[1].ToString().ToLower() == "c")
					hexCode = hexCode.Remove(0, 3);

			string[] arrHex = hexCode.Split(splitter);
			// A first token of "08" drops 4 tokens, "00" drops 3 and "04" drops 2; any other first
			// token keeps the array whole. This needs at least that many tokens, because a shorter
			// array gives a negative length, which throws outside the try blocks.
			if (arrHex[0] == "08")
			{
				string[] newArray = new string[arrHex.Length - 4];
				Array.Copy(arrHex, 4, newArray, 0, arrHex.Length - 4);
				arrHex = null;
				arrHex = newArray;
			}
			else if (arrHex[0] == "00")
			{
				string[] newArray = new string[arrHex.Length - 3];
				Array.Copy(arrHex, 3, newArray, 0, arrHex.Length - 3);
				arrHex = null;
				arrHex = newArray;
			}
			else if (arrHex[0] == "04")
			{
				string[] newArray = new string[arrHex.Length - 2];
				Array.Copy(arrHex, 2, newArray, 0, arrHex.Length - 2);
				arrHex = null;
				arrHex = newArray;
			}
				
			if (arrHex.Length > 0)
			{
				// Rows are the token count divided by groups and truncated: 20 tokens with groups
				// 7 give 2 rows, and 6 tokens are unused.
				string[,] masterArray = new string[Math.Abs(arrHex.Length / groups), groups];

				int arCounter = 0;
				if (masterArray.Length > 0)
				{
					try
					{
						// Fills cells row by row, one token per cell.
						for (int i = 0; i < masterArray.GetLength(0); i++)
						{
							for (int j = 0; j < groups; j++)
							{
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
							BrotherHexNextCare info = new BrotherHexNextCare();
							info.Id = (BrotherHexNextCareID)byte.Parse(masterArray[i, 0], System.Globalization.NumberStyles.AllowHexSpecifier);
							info.Tag = byte.Parse(masterArray[i, 1], System.Globalization.NumberStyles.AllowHexSpecifier);
							info.Length = byte.Parse(masterArray[i, 2], System.Globalization.NumberStyles.AllowHexSpecifier);

							string valueHex = string.Empty;
							// The value tokens are joined in order and parsed as one hex number. A
							// missing cell or a zero length makes the method return null.
							for (int x = 0; x < info.Length; x++)
							{
								valueHex = valueHex + masterArray[i, 3 + x];
							}

							info.Value = int.Parse(valueHex, System.Globalization.NumberStyles.AllowHexSpecifier);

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
	}
}
