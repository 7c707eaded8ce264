/*
 * One dataset for ChartJS_Class: its Label, data values and colours. GenerateChartJS writes a
 * single Backgroundcolor as a string and several as an array.
 */
using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class DataSets
    {
        public Chart_Type ChartType;
        public string Label;
        public List<decimal> data = new List<decimal>();
        public List<string> Backgroundcolor = new List<string>();
        public List<string> Hovercolor = new List<string>();
    }
}
