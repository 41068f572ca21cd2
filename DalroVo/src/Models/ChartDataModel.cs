/*
 * Holds one chart data point. Each constructor fills only the fields one chart shape needs and
 * leaves the rest at their defaults: a null Value, zero for the other numbers and
 * DateTime.MinValue for Date. The two open-high-low-close constructors reuse fields, putting open
 * in Value and close in Size. For example, ChartDataModel("Mon", 12, 8, 9, 11) gives High 12, Low
 * 8, Value 9 and Size 11.
 */
using System;

namespace DalroVo.Models
{
    public class ChartDataModel
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public DateTime Date { get; set; }
        public double? Value { get; set; }
        public double Value1 { get; set; }
        public double Size { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public ChartDataModel(string name, double? value)
        {
            this.Name = name;
            this.Value = value;
        }
        /// <summary>
        /// Takes the name first and leaves Value1 at 0; the unnamed overload below has the same
        /// three-number shape but puts its first number in Value1.
        /// </summary>
        public ChartDataModel(string name, double value, double size)
        {
            this.Name = name;
            this.Value = value;
            this.Size = size;
        }
        /// <summary>
        /// Takes Value1 first and Value second, as the constructor with a label does.
        /// </summary>
        public ChartDataModel(double value1, double value, double size)
        {
            this.Value1 = value1;
            this.Value = value;
            this.Size = size;
        }
        public ChartDataModel(double value1, double value, double size, string label)
        {
            this.Value1 = value1;
            this.Value = value;
            this.Size = size;
            this.Label = label;
        }

        /// <summary>
        /// Open goes into Value and close into Size, so readers of candle data must look there
        /// rather than for open or close fields.
        /// </summary>
        public ChartDataModel(string name, double high, double low, double open, double close)
        {
            this.Name = name;
            this.High = high;
            this.Low = low;
            this.Value = open;
            this.Size = close;
        }

        public ChartDataModel(DateTime date, double high, double low, double open, double close)
        {
            this.Date = date;
            this.High = high;
            this.Low = low;
            this.Value = open;
            this.Size = close;
        }
        /// <summary>
        /// Leaves Name, Label, Value1, High, Low and Date at their defaults.
        /// </summary>
        public ChartDataModel(double value, double size)
        {
            this.Value = value;
            this.Size = size;
        }
        public ChartDataModel(DateTime dateTime, double value)
        {
            this.Date = dateTime;
            this.Value = value;
        }
    }

}
