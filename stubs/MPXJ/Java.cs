// Stand-in for the java.lang, java.text and java.util classes (IKVM) that the old MPXJ .NET API takes.
using System;
using System.Text.RegularExpressions;

namespace java.lang
{
    public abstract class Number
    {
        public abstract double doubleValue();
    }

    public sealed class Integer : Number
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        public int intValue() => value;
        public override double doubleValue() => value;
    }

    public sealed class Double : Number
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        public override double doubleValue() => value;
    }
}

namespace java.util
{
    public class Date
    {
        internal readonly DateTime Value;
        internal Date(DateTime value) { Value = value; }
    }

    public sealed class Locale
    {
        internal readonly string Language;
        public Locale(string language) { Language = language; }
    }
}

namespace java.text
{
    public class SimpleDateFormat
    {
        readonly string pattern;
        public SimpleDateFormat(string pattern) { this.pattern = pattern; }

        /// <summary>Reads the d, M and y fields in the pattern's order; like Java's lenient parse,
        /// out-of-range days and months roll over (32/01 is 1 February).</summary>
        public java.util.Date parse(string source)
        {
            MatchCollection f = Regex.Matches(pattern, "d+|M+|y+"), v = Regex.Matches(source ?? "", @"\d+");
            if (f.Count == 0 || v.Count != f.Count)
                throw new FormatException("Unparseable date: \"" + source + "\"");
            int d = 1, m = 1, y = 1970;
            for (int i = 0; i < f.Count; i++)
            {
                int n = int.Parse(v[i].Value);
                switch (f[i].Value[0]) { case 'd': d = n; break; case 'M': m = n; break; default: y = n; break; }
            }
            return new java.util.Date(new DateTime(y, 1, 1).AddMonths(m - 1).AddDays(d - 1));
        }
    }
}
