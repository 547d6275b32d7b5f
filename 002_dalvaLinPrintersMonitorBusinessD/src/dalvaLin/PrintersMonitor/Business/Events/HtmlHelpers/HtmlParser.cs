using System.Net;
using System.Text.RegularExpressions;

namespace dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers
{
    /// <summary>
    /// The text of a piece of HTML, lower-cased and without tags, and the numbers written to the
    /// right of its labels.
    /// </summary>
    public class HtmlParser
    {
        /// <summary>
        /// The text; without any white space when the parser was made with removeSpaces, for
        /// example "Duplex Total Page: 12" gives "duplextotalpage:12".
        /// </summary>
        public string Content { get; }

        /// <summary>
        /// The sum found by the last GetAllValuesAtRigthOf.
        /// </summary>
        public int ValueBuffer { get; private set; }

        public HtmlParser(string html, bool removeSpaces)
        {
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")).ToLowerInvariant();
            Content = Regex.Replace(text, @"\s+", removeSpaces ? string.Empty : " ").Trim();
        }

        /// <summary>
        /// Sums into ValueBuffer the first number after each place the label stands; false when
        /// no label has a number after it.
        /// </summary>
        public bool GetAllValuesAtRigthOf(string label)
        {
            ValueBuffer = 0;
            bool found = false;
            int position = Content.IndexOf(label);

            while (position >= 0)
            {
                if (TryReadNumberAfter(Content, position + label.Length, out int value))
                {
                    ValueBuffer += value;
                    found = true;
                }

                position = Content.IndexOf(label, position + label.Length);
            }

            return found;
        }

        /// <summary>
        /// The first run of digits from start on, thousands separators left out.
        /// </summary>
        internal static bool TryReadNumberAfter(string text, int start, out int value)
        {
            Match match = new Regex(@"\d[\d.,]*").Match(text, start);
            value = 0;
            return match.Success && int.TryParse(Regex.Replace(match.Value, "[.,]", string.Empty), out value);
        }
    }
}
