/*
 * Parses the key=value lines of one tabular dataset: a dataset id, a type number and data rows.
 * Only type number 31 is read as a basin table, whose rows become records of three numbers sorted
 * by level. Other types keep no rows. Errors other than NVCException are rethrown as a plain
 * Exception that lists all the lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NVC.Elements
{
    public class Tabular
    {
        private Network _net;

        public enum TabularType
        {
            Basin,
            Unsupported
        }


        /// <summary>
        /// One data row: the level H, followed by the second and third comma-separated values, Ac
        /// and As.
        /// </summary>
        public class BasinRecord
        {
            public double H { get; private set; }

            public double Ac { get; private set; }

            public double As { get; private set; }

            public BasinRecord(double h, double ac, double aS)
            {
                H = h;
                Ac = ac;    
                As = aS;
            }
        }

        public string DataSetID { get; private set; }

        /// <summary>Unsupported until a type-number line says otherwise.</summary>
        public TabularType Type { get; private set; } = TabularType.Unsupported;

        public List<BasinRecord> BasinData { get; private set; }

        public Tabular(Network net, List<string> lines)
        {
            _net = net;
            // OrderBy is stable and false sorts before true, so only typeno lines move ahead and
            // the rest keep their file order. If several typeno lines appear, the last one decides
            // Type.
            try
            {
                // The type-number line is read first, wherever it stands, so that every data row is
                // read by its table's type.
                foreach (var l in lines.OrderBy(x => x.Split('=')[0].Trim().ToLower() != "typeno"))
                {
                    // Only the text between the first and second '=' is used as the value.
                    var args = l.Split('=');

                    switch (args[0].Trim().ToLower())
                    {
                        case "datasetid":
                            // The id is the text between the first pair of single quotes, so
                            // datasetid = 'A1' gives A1. An unquoted value throws and is wrapped
                            // below.
                            DataSetID = args[1].Trim().Split('\'')[1];
                            break;
                        case "typeno":
                            int type = Convert.ToInt32(args[1].Trim());
                            switch (type)
                            {
                                case 31:
                                    Type = TabularType.Basin;
                                    BasinData = new List<BasinRecord>();
                                    break;
                                default:
                                    Type = TabularType.Unsupported;
                                    break;
                            }
                            break;
                        case "data":
                            // Rows need at least three comma-separated numbers in invariant
                            // culture. Extra columns are ignored, and fewer columns throw.
                            var values = args[1].Trim().Split(',');
                            // Data rows are kept only for basin tables; rows of other types are
                            // dropped.
                            if (Type == TabularType.Basin)
                            {
                                if (BasinData == null)
                                    BasinData = new List<BasinRecord>();
                                BasinData.Add(new BasinRecord(Convert.ToDouble(values[0].Trim(), CultureInfo.InvariantCulture), 
                                                              Convert.ToDouble(values[1].Trim(), CultureInfo.InvariantCulture), 
                                                              Convert.ToDouble(values[2].Trim(), CultureInfo.InvariantCulture)));
                            }

                            break;

                    }
                }

                // Sorting by H makes the rows ascending by level whatever their order in the file.
                if (Type == TabularType.Basin)
                {
                    BasinData.Sort(delegate (BasinRecord x, BasinRecord y) { return x.H.CompareTo(y.H); });
                }


            }
            catch (NVCException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error occured when parsing lines: {string.Join("\r\n", lines)}: {ex.Message}.");
            }
        }
    }
}
