// Stand-in for SpssLib (SpssDataset): own code written from this program's callers and the public .sav format; not the vendor's library.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SpssLib.SpssDataset
{
    public enum DataType { Numeric, Text }

    public enum MissingValueType { NoMissingValues = 0, OneDiscreteMissingValue = 1, TwoDiscreteMissingValue = 2, ThreeDiscreteMissingValue = 3, Range = -2, RangeAndDiscrete = -3 }

    public enum FormatType
    {
        A = 1, AHEX = 2, COMMA = 3, DOLLAR = 4, F = 5, IB = 6, PIBHEX = 7, P = 8, PIB = 9, PK = 10, RB = 11, RBHEX = 12,
        Z = 15, N = 16, E = 17, DATE = 20, TIME = 21, DATETIME = 22, ADATE = 23, JDATE = 24, DTIME = 25, WKDAY = 26,
        MONTH = 27, MOYR = 28, QYR = 29, WKYR = 30, PCT = 31, DOT = 32, CCA = 33, CCB = 34, CCC = 35, CCD = 36, CCE = 37,
        EDATE = 38, SDATE = 39, MTIME = 40, YMDHMS = 41
    }

    public class OutputFormat
    {
        public OutputFormat(FormatType type, int width, int decimals) { FormatType = type; FieldWidth = width; DecimalPlaces = decimals; }
        public FormatType FormatType { get; }
        public int FieldWidth { get; }
        public int DecimalPlaces { get; }
    }

    public class Variable
    {
        public string Name { get; internal set; }
        public string Label { get; internal set; } = "";
        public int Index { get; internal set; }
        public DataType Type { get; internal set; }
        public OutputFormat WriteFormat { get; internal set; }
        public MissingValueType MissingValueType { get; internal set; }
        public double[] MissingValues { get; } = new double[3];
        public IDictionary<double, string> ValueLabels { get; } = new Dictionary<double, string>();
        internal int Width;
        internal List<int> Segments = new List<int>(); // slots per segment (very long strings have several)
    }

    public class VariablesCollection : ReadOnlyCollection<Variable>
    {
        public VariablesCollection(IList<Variable> list) : base(list) { }
    }
}
