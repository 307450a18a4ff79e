using System;
using System.Collections.Generic;
using GandalfXSec;

namespace NVC.Elements
{
    public class Calculator
    {
        public class HValuePair
        {
            public double H { get; private set; }

            public double Value { get; private set; }

            public HValuePair(double h, double value)
            {
                H = h;
                Value = value;
            }
        }

        /// <summary>
        /// Integrates the value over H, linear between rows sorted by H, from the first row up to
        /// h but not past the last row; e.g. a width of 2 over H 0 to 1 gives 1 at h 0.5.
        /// </summary>
        public double Calculate(List<HValuePair> values, double h)
        {
            double result = 0.0;

            for (int i = 1; i < values.Count && values[i - 1].H < h; i++)
            {
                var lower = values[i - 1];
                var upper = values[i];
                var top = Math.Min(h, upper.H);
                var valueAtTop = top < upper.H ? lower.Value + (upper.Value - lower.Value) * (top - lower.H) / (upper.H - lower.H) : upper.Value;

                result += (lower.Value + valueAtTop) / 2.0 * (top - lower.H);
            }

            return result;
        }

        /// <summary>
        /// Flow area at level h, linear between the processed levels; 0 below the first level and
        /// the last area at or above the last.
        /// </summary>
        public double CalculateArea(ProcessedData[] data, double h)
        {
            if (h < data[0].Level) return 0.0;

            for (int i = 1; i < data.Length; i++)
            {
                if (h < data[i].Level)
                {
                    return data[i - 1].XSectionArea + (data[i].XSectionArea - data[i - 1].XSectionArea) * (h - data[i - 1].Level) / (data[i].Level - data[i - 1].Level);
                }
            }

            return data[data.Length - 1].XSectionArea;
        }
    }
}
