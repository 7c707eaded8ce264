/*
 * Turns labels and datasets into the text of a Chart.js configuration object without its outer
 * braces. The constructor only stores its arguments and GenerateChartJS reads them on every call,
 * so changes made later to the passed lists show in later output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// Builds the body of a Chart.js 2 configuration; the pages paste it into new Chart(canvas, {...}).
    /// The extra text is added as one more member of that configuration (for example its options).
    /// </summary>
    public class ChartJS_Class
    {
        List<string> Labels;
        List<DataSets> Sets;
        Chart_Type Type;
        string Extra;

        public ChartJS_Class(List<string> labels, List<DataSets> dataSets, Chart_Type type) : this(labels, dataSets, type, "") { }

        public ChartJS_Class(List<string> labels, List<DataSets> dataSets, Chart_Type type, string extra)
        {
            Labels = labels;
            Sets = dataSets;
            Type = type;
            Extra = extra;
        }

        /// <summary>
        /// Each item is JavaScript-escaped and single-quoted, and null gives "[]"; for example, a
        /// and b' give ['a','b\''].
        /// </summary>
        static string Strings(IEnumerable<string> items)
        {
            return "[" + string.Join(",", (items ?? new string[0]).Select(s => "'" + HttpUtility.JavaScriptStringEncode(s) + "'")) + "]";
        }

        public string GenerateChartJS()
        {
            // Values use invariant culture so 1.5 stays 1.5 in every culture. A single background
            // colour is written as a plain string, which Chart.js applies to every value, while
            // more than one colour is written as an array.
            string sets = string.Join(",", Sets.Select(d => "{label:'" + HttpUtility.JavaScriptStringEncode(d.Label) + "',data:["
                + string.Join(",", d.data.Select(v => v.ToString(CultureInfo.InvariantCulture))) + "],backgroundColor:"
                + (d.Backgroundcolor != null && d.Backgroundcolor.Count == 1 ? "'" + d.Backgroundcolor[0] + "'" : Strings(d.Backgroundcolor))
                + ",hoverBackgroundColor:" + Strings(d.Hovercolor) + "}"));
            // Type names are lowercased, so Chart_Type.Pie becomes 'pie'; Extra is added after a
            // comma only when it is not empty.
            return "type:'" + Type.ToString().ToLower() + "',data:{labels:" + Strings(Labels) + ",datasets:[" + sets + "]}"
                + (string.IsNullOrEmpty(Extra) ? "" : "," + Extra);
        }
    }
}
