/*
 * Parses a separator-delimited hex dump into fixed-size records of id, tag, length and value.
 * Split trims the string's ends and drops a header whose size depends on the first token. It then
 * cuts the remaining tokens into rows of groups tokens and decodes each row into one
 * BrotherHexReplaceCount. Any token that fails to parse as hex makes it return null, and fewer
 * than groups tokens yield an empty list.
 */
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers
{
    public class BrotherHexReplaceCount
    {
        public BrotherHexReplaceCountID Id { get; set; }
        public byte Tag { get; set; }
        public byte Length { get; set; }
        /// <summary>
        /// The record's value bytes are joined in order and read as one hex number, so more than
        /// four bytes overflow and make Split return null.
        /// </summary>
        public int Value { get; set; }

        public static List<BrotherHexReplaceCount> Split(string hexCode, char splitter, int groups)
        {
            List<BrotherHexReplaceCount> newRecords = new List<BrotherHexReplaceCount>();

            hexCode = hexCode.TrimEnd().TrimStart();
            // Convert.ToChar(92) is the backslash, so one leading backslash or dash is discarded.
            if ((hexCode[0] == '-') || (hexCode[0] == Convert.ToChar(92)))
            {
                hexCode = hexCode.Remove(0, 1);
            }
            if (hexCode[hexCode.Length - 1] == '-')
            {
                hexCode = hexCode.Remove(hexCode.Length-1, 1);
            }

            // A leading 5C in either case is removed together with the separator after it, which
            // is why three characters go.
            if (hexCode[0].ToString() == "5")
            {
                if (hexCode[1].ToString().ToLower() == "c")
                {
                    hexCode = hexCode.Remove(0, 3);
                }
            }
            string[] lTab = hexCode.Split(splitter);

            // The first token sets how many header tokens precede the records: 08 skips four, 00
            // skips three and 04 skips two, while any other value keeps all tokens.
            if (lTab.ElementAt(0) == "08")
            {
                string[] lSource = new string[lTab.Length - 4];
                Array.Copy(lTab, 4, lSource, 0, lTab.Length - 4);
                lTab = null;
                lTab = lSource;
            }
            else if (lTab.ElementAt(0) == "00")
            {
                string[] lSource = new string[lTab.Length - 3];
                Array.Copy(lTab, 3, lSource, 0, lTab.Length - 3);
                lTab = null;
                lTab = lSource;
            }
            else if (lTab.ElementAt(0) == "04")
            {
                string[] lSource = new string[lTab.Length - 2];
                Array.Copy(lTab, 2, lSource, 0, lTab.Length - 2);
                lTab = null;
                lTab = lSource;
            }

            if (lTab.Length != 0)
            {
                // Integer division drops a trailing incomplete group, so 15 tokens with groups 7
                // give two rows and the last token is ignored.
                string[,] lSet = new string[(Math.Abs(lTab.Length / groups)), groups];

                int tokenIndex = 0;
                if (lSet.Length > 0)
                {
                    try
                    {
                        for (int i = 0; i < lSet.GetLength(0); i++)
                        {
                            for (int j = 0; j < groups; j++)
                            {
                                if (tokenIndex >= lTab.Length) break;
                                lSet[i, j] = lTab[tokenIndex];
                                tokenIndex++;
                            }
                        }
                    }
                    catch
                    {
                        return null;
                    }
                    try
                    {
                        for (int i = 0; i < lSet.GetLength(0); i++)
                        {
                            BrotherHexReplaceCount newRecord = new BrotherHexReplaceCount();
                            newRecord.Id = (BrotherHexReplaceCountID)(byte.Parse(lSet[i, 0], System.Globalization.NumberStyles.AllowHexSpecifier));
                            newRecord.Tag = byte.Parse(lSet[i, 1], System.Globalization.NumberStyles.AllowHexSpecifier);
                            newRecord.Length = byte.Parse(lSet[i, 2], System.Globalization.NumberStyles.AllowHexSpecifier);
                            string lVaue = string.Empty;
                            // With groups 7 and the row 0B 01 04 00 00 01 2C, Id is 0x0B, Tag 1
                            // and Length 4, and the value text 0000012C parses as 300. A Length
                            // greater than groups minus 3 reads past the row, and Split returns
                            // null.
                            for (int j = 0; j < newRecord.Length; j++)
                            {
                                lVaue += lSet[i, 3 + j]; 
                            }
                            newRecord.Value = int.Parse(lVaue, System.Globalization.NumberStyles.AllowHexSpecifier);
                            newRecords.Add(newRecord);
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            return newRecords;
        }
    }
}
