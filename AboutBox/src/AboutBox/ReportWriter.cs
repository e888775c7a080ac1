/*
 * Turns a ResultNode tree into report text. It writes fixed header lines, then program, associated
 * name, user, exam, date and total score lines, then one line per result node, and finally the
 * closing lines. All line formats come from MessageStrings. SaveReport writes the finished text to
 * a file as UTF-8.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;

using MelvoVik.CheckModel;

namespace AboutBox
{
    internal static class ReportWriter
    {
        const string versionNumber = "1.1";
        const string xmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
        const string reportHeaderFormat = "<report version=\"{0}\">";
        const string reportTailer = "</report>";
        const string programInformationFormat = "\t<program type=\"{0}\"/>";
        const string userInformationFormat = "\t<user value=\"{0}\"/>";
        const string examInformationFormat = "\t<exam type=\"{0}\" year=\"{1}\" no=\"{2}\"/>";
        const string dateInformationFormat = "\t<date value=\"{0}\"/>";
        const string totalScoreFormat = "\t<score value=\"{0}\"/>";
        const string dataHeader = "\t<data>";
        const string dataTailer = "\t</data>";
        const string itemSectionFormat = "\t\t<item no=\"{0}\" name=\"{1}\" value=\"{2}\"/>";

        /// <summary>
        /// The root node itself gets no item line; only its descendants are written. Its direct
        /// children are numbered from 1, and Section numbers deeper levels. DateTime.Now and
        /// result.Score are formatted with the current culture.
        /// </summary>
        public static string BuildReport(CheckConfig config, string user, ResultNode result)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(MessageStrings.Get(12363));
            builder.AppendLine(string.Format(MessageStrings.Get(12440), MessageStrings.Get(12485)));
            builder.AppendLine(string.Format(MessageStrings.Get(12492), config.AssociatedName));
            builder.AppendLine(string.Format(MessageStrings.Get(12537), user));
            string type = string.Empty;
            string year = string.Empty;
            string number = string.Empty;
            // The empty initial values are always replaced, because GetExamInformation assigns all
            // three out parameters.
            GetExamInformation(result, out type, out year, out number);
            builder.AppendLine(string.Format(MessageStrings.Get(12578), type, year, number));
            builder.AppendLine(string.Format(MessageStrings.Get(12657), DateTime.Now));
            builder.AppendLine(string.Format(MessageStrings.Get(12698), result.Score));
            builder.AppendLine(MessageStrings.Get(12741));
            int i = 1;
            foreach (ResultNode subResult in result.Children)
            {
                Section(builder, subResult, i.ToString(), subResult.Caption);
                i++;
            }

            builder.AppendLine(MessageStrings.Get(12756));
            builder.AppendLine(MessageStrings.Get(12773));
            return builder.ToString();
        }

        /// <summary>
        /// FileMode.Create replaces any existing file with the same name. StreamWriter with
        /// Encoding.UTF8 writes a byte-order mark first, and Close also closes the underlying
        /// FileStream.
        /// </summary>
        public static void SaveReport(string filename, CheckConfig config, string user, ResultNode result)
        {
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            writer.Write(BuildReport(config, user, result));
            writer.Close();
        }

        /// <summary>
        /// Writes one line for item and then recurses depth-first into its children. Each child's
        /// number is the parent's sno, then the 12021 string, then its 1-based index. For example,
        /// the second child of item "3" gets "3", the separator, and "2". IsCorrect is written as
        /// "True" or "False".
        /// </summary>
        private static void Section(StringBuilder builder, ResultNode item, string sno, string name)
        {
            builder.AppendLine(string.Format(MessageStrings.Get(12792), sno, name, item.IsCorrect.ToString()));
            int i = 1;
            foreach (ResultNode subResult in item.Children)
            {
                Section(builder, subResult, sno + MessageStrings.Get(12021) + i.ToString(), subResult.Caption);
                i++;
            }
        }

        /// <summary>
        /// Defaults are the 12875 type and the 12892 number. year is always left empty. Captions
        /// matching neither pattern keep the defaults, and a null Caption makes IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        private static void GetExamInformation(ResultNode result, out string type, out string year, out string number)
        {
            type = MessageStrings.Get(12875);
            number = MessageStrings.Get(12892);
            year = string.Empty;
            Regex firstRegex = new Regex(MessageStrings.Get(12895));
            if (firstRegex.IsMatch(result.Caption))
            {
                Match m = firstRegex.Match(result.Caption);
                type = MessageStrings.Get(12920);
                number = m.Groups[1].Value;
            }

            // This is checked after the first pattern, so when both match, the type and group-1
            // number from this pattern win.
            Regex secondRegex = new Regex(MessageStrings.Get(12933));
            if (secondRegex.IsMatch(result.Caption))
            {
                Match m = secondRegex.Match(result.Caption);
                type = MessageStrings.Get(12958);
                number = m.Groups[1].Value;
            }
        }
    }
}
