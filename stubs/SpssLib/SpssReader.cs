// Stand-in for SpssLib (DataReader): own code written from this program's callers and the public .sav format; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using SpssLib.SpssDataset;

namespace SpssLib.DataReader
{
    public class Record
    {
        private readonly object[] _values;
        internal Record(object[] values) { _values = values; }
        public object GetValue(Variable variable) => _values[variable.Index];
    }

    public class RecordCollection : ReadOnlyCollection<Record>
    {
        internal RecordCollection(IList<Record> list) : base(list) { }
    }

    public class SpssReader : IDisposable
    {
        private class Raw { public int Type, Write, Slot, Slots = 1, NMiss; public byte[] Name, Label; public double[] Miss; public Variable Var; }

        private readonly BinaryReader _r;
        private readonly bool _swap, _compressed;
        private readonly double _bias;
        private readonly int _cases;
        private double _sysmis = -double.MaxValue;
        private Encoding _enc;
        private RecordCollection _records;
        private readonly byte[] _codes = new byte[8];
        private int _code = 8;
        private bool _eof;

        public SpssReader(Stream stream)
        {
            _r = new BinaryReader(stream, Encoding.ASCII, true);
            var magic = Encoding.ASCII.GetString(Bytes(4));
            if (magic != "$FL2") throw new InvalidDataException("Not an SPSS system file: " + magic);
            Bytes(60);
            int layout = _r.ReadInt32();
            _swap = layout != 2 && layout != 3;
            Int();
            int compression = Int();
            if (compression > 1) throw new NotSupportedException("ZLIB-compressed .sav files are not supported");
            _compressed = compression == 1;
            Int();
            _cases = Int();
            _bias = Dbl(Bytes(8));
            Bytes(84);

            var raws = new List<Raw>();
            var labelSets = new List<KeyValuePair<List<KeyValuePair<byte[], byte[]>>, int[]>>();
            byte[] longNames = null, veryLong = null;
            string encName = null;
            int codePage = 0, slot = 0;
            for (bool done = false; !done;)
            {
                switch (Int())
                {
                    case 2:
                        var raw = new Raw { Type = Int() };
                        int hasLabel = Int();
                        raw.NMiss = Int();
                        Int();
                        raw.Write = Int();
                        raw.Name = Bytes(8);
                        if (hasLabel == 1) { int len = Int(); raw.Label = Bytes(len); Bytes((4 - len % 4) % 4); }
                        raw.Miss = new double[Math.Abs(raw.NMiss)];
                        for (int i = 0; i < raw.Miss.Length; i++) raw.Miss[i] = Dbl(Bytes(8));
                        raw.Slot = ++slot;
                        if (raw.Type == -1) raws[raws.Count - 1].Slots++;
                        else raws.Add(raw);
                        break;
                    case 3:
                        var set = new List<KeyValuePair<byte[], byte[]>>();
                        for (int i = Int(); i > 0; i--)
                        {
                            var value = Bytes(8);
                            int len = _r.ReadByte();
                            set.Add(new KeyValuePair<byte[], byte[]>(value, Bytes(len)));
                            Bytes((8 - (len + 1) % 8) % 8);
                        }
                        if (Int() != 4) throw new InvalidDataException("Value label record not followed by its variable index record");
                        var idx = new int[Int()];
                        for (int i = 0; i < idx.Length; i++) idx[i] = Int();
                        labelSets.Add(new KeyValuePair<List<KeyValuePair<byte[], byte[]>>, int[]>(set, idx));
                        break;
                    case 6:
                        Bytes(Int() * 80);
                        break;
                    case 7:
                        int sub = Int(), size = Int(), count = Int();
                        var data = Bytes(size * count);
                        if (sub == 3 && data.Length >= 32) codePage = Int(data, 28);
                        else if (sub == 4 && data.Length >= 8) _sysmis = Dbl(data);
                        else if (sub == 13) longNames = data;
                        else if (sub == 14) veryLong = data;
                        else if (sub == 20) encName = Encoding.ASCII.GetString(data).Trim('\0', ' ');
                        break;
                    case 999:
                        Int();
                        done = true;
                        break;
                    default:
                        throw new InvalidDataException("Unknown .sav record type");
                }
            }

            _enc = Enc(encName) ?? (codePage > 3 ? Enc(codePage) : null) ?? Enc(1252) ?? Encoding.UTF8;
            var names = Pairs(longNames);
            var widths = Pairs(veryLong);
            var vars = new List<Variable>();
            for (int i = 0; i < raws.Count; i++)
            {
                var r = raws[i];
                var shortName = Text(r.Name).Trim();
                var v = new Variable { Index = vars.Count, Type = r.Type == 0 ? DataType.Numeric : DataType.Text, Width = r.Type };
                v.Name = names.TryGetValue(shortName, out var longName) ? longName : shortName;
                v.Segments.Add(r.Slots);
                if (r.Type > 0 && widths.TryGetValue(shortName, out var w) && int.TryParse(w, out int width) && width > 255)
                {
                    for (int k = 1; k < (width + 251) / 252 && i + 1 < raws.Count; k++) { raws[++i].Var = v; v.Segments.Add(raws[i].Slots); }
                    v.Width = width;
                }
                r.Var = v;
                var fmt = new OutputFormat((FormatType)((r.Write >> 16) & 0xFF), (r.Write >> 8) & 0xFF, r.Write & 0xFF);
                v.WriteFormat = v.Width > 255 ? new OutputFormat(fmt.FormatType, v.Width, 0) : fmt;
                if (r.Label != null) v.Label = Text(r.Label);
                v.MissingValueType = (MissingValueType)r.NMiss;
                if (r.Type == 0) Array.Copy(r.Miss, v.MissingValues, Math.Min(3, r.Miss.Length));
                vars.Add(v);
            }
            foreach (var set in labelSets)
                foreach (int index in set.Value)
                {
                    var r = raws.Find(x => x.Slot == index);
                    if (r?.Var == null || r.Var.Type != DataType.Numeric) continue;
                    foreach (var label in set.Key) r.Var.ValueLabels[Dbl(label.Key)] = Text(label.Value);
                }
            Variables = new VariablesCollection(vars);
        }

        public VariablesCollection Variables { get; }

        public RecordCollection Records
        {
            get
            {
                if (_records != null) return _records;
                var list = new List<Record>();
                object[] values;
                while ((_cases < 0 || list.Count < _cases) && (values = ReadCase()) != null) list.Add(new Record(values));
                return _records = new RecordCollection(list);
            }
        }

        public void Dispose() => _r.Dispose();

        private object[] ReadCase()
        {
            var values = new object[Variables.Count];
            var buf = new byte[8];
            foreach (var v in Variables)
            {
                if (v.Type == DataType.Numeric)
                {
                    if (!Slot(buf)) return null;
                    double d = Dbl(buf);
                    values[v.Index] = d == _sysmis ? null : (object)d;
                    continue;
                }
                var bytes = new List<byte>();
                for (int s = 0; s < v.Segments.Count; s++)
                {
                    int start = bytes.Count;
                    for (int k = 0; k < v.Segments[s]; k++)
                    {
                        if (!Slot(buf)) return null;
                        bytes.AddRange(buf);
                    }
                    if (s < v.Segments.Count - 1) bytes.RemoveRange(start + 255, bytes.Count - start - 255);
                }
                if (bytes.Count > v.Width) bytes.RemoveRange(v.Width, bytes.Count - v.Width);
                values[v.Index] = Text(bytes.ToArray()).TrimEnd(' ', '\0');
            }
            return values;
        }

        private bool Slot(byte[] buf)
        {
            if (!_compressed) return Fill(buf);
            while (!_eof)
            {
                if (_code == 8) { if (!Fill(_codes)) return false; _code = 0; }
                int c = _codes[_code++];
                if (c == 0) continue;
                if (c == 252) { _eof = true; break; }
                if (c == 253) return Fill(buf);
                if (c == 254) { for (int i = 0; i < 8; i++) buf[i] = 32; return true; }
                var b = BitConverter.GetBytes(c == 255 ? _sysmis : c - _bias);
                if (_swap) Array.Reverse(b);
                Array.Copy(b, buf, 8);
                return true;
            }
            return false;
        }

        private bool Fill(byte[] buf)
        {
            var b = _r.ReadBytes(8);
            if (b.Length < 8) { _eof = true; return false; }
            Array.Copy(b, buf, 8);
            return true;
        }

        private byte[] Bytes(int n)
        {
            var b = _r.ReadBytes(n);
            if (b.Length < n) throw new EndOfStreamException("Truncated .sav file");
            return b;
        }

        private int Int() => Int(Bytes(4), 0);

        private int Int(byte[] data, int at)
        {
            var b = new byte[4];
            Array.Copy(data, at, b, 0, 4);
            if (_swap) Array.Reverse(b);
            return BitConverter.ToInt32(b, 0);
        }

        private double Dbl(byte[] data)
        {
            var b = (byte[])data.Clone();
            if (_swap) Array.Reverse(b, 0, 8);
            return BitConverter.ToDouble(b, 0);
        }

        private string Text(byte[] b) => (_enc ?? Encoding.ASCII).GetString(b);

        private Dictionary<string, string> Pairs(byte[] data)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (data == null) return map;
            foreach (var pair in Text(data).Split('\t'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) map[pair.Substring(0, eq).Trim('\0', ' ')] = pair.Substring(eq + 1).Trim('\0', ' ');
            }
            return map;
        }

        private static Encoding Enc(object name)
        {
            try { return name is int cp ? Encoding.GetEncoding(cp) : name is string s && s.Length > 0 ? Encoding.GetEncoding(s) : null; }
            catch { return null; }
        }
    }
}
