// Stand-in for the maker's tools library (RENDALOR.Tools.IDNumbers.CasNumber): a CAS registry number.
using System;

namespace RENDALOR.Tools.IDNumbers
{
    /// <summary>A CAS registry number, held as the number its digits make (e.g. 7732-18-5 as 7732185).</summary>
    [Serializable]
    public struct CasNumber : IComparable<CasNumber>, IComparable
    {
        /// <summary>No CAS number (value 0).</summary>
        public static readonly CasNumber NoCas = new CasNumber(0);

        private readonly int _value;

        private CasNumber(int value)
        {
            _value = value;
        }

        public int Value { get { return _value; } }

        public static explicit operator CasNumber(int value)
        {
            return new CasNumber(value);
        }

        /// <summary>Parses the digits of a CAS number written without dashes; false unless they are 5 to 10 digits
        /// whose last is the check digit (the sum of the other digits, each times its place from the right, modulo 10).</summary>
        public static bool TryParse(string text, out int cas)
        {
            cas = 0;
            if (text == null || text.Length < 5 || text.Length > 10)
                return false;
            int sum = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[text.Length - 1 - i];
                if (c < '0' || c > '9')
                    return false;
                sum += i * (c - '0');
            }
            if (sum % 10 != text[text.Length - 1] - '0' || !int.TryParse(text, out int value))
                return false;
            cas = value;
            return true;
        }

        public int CompareTo(CasNumber other)
        {
            return _value.CompareTo(other._value);
        }

        int IComparable.CompareTo(object obj)
        {
            return obj is CasNumber other ? CompareTo(other) : 1;
        }

        /// <summary>The usual text with dashes (e.g. 7732-18-5); empty for <see cref="NoCas"/>.</summary>
        public override string ToString()
        {
            if (_value == 0)
                return string.Empty;
            string digits = _value.ToString().PadLeft(5, '0');
            return digits.Substring(0, digits.Length - 3) + "-" + digits.Substring(digits.Length - 3, 2) + "-" + digits.Substring(digits.Length - 1);
        }
    }
}
