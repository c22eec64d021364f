// Stand-in for the BigInteger2 library's BigInteger: a value type handing the arithmetic on to
// System.Numerics.BigInteger.
namespace BigInteger2
{
    public struct BigInteger
    {
        private readonly System.Numerics.BigInteger value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        public static BigInteger Parse(string s) => new BigInteger(System.Numerics.BigInteger.Parse(s));

        public static implicit operator BigInteger(int v) => new BigInteger(v);
        public static implicit operator BigInteger(long v) => new BigInteger(v);
        public static explicit operator long(BigInteger v) => (long)v.value;

        public static BigInteger operator +(BigInteger a, BigInteger b) => new BigInteger(a.value + b.value);
        public static BigInteger operator -(BigInteger a, BigInteger b) => new BigInteger(a.value - b.value);
        public static BigInteger operator *(BigInteger a, BigInteger b) => new BigInteger(a.value * b.value);
        public static BigInteger operator /(BigInteger a, BigInteger b) => new BigInteger(a.value / b.value);
        public static BigInteger operator -(BigInteger a) => new BigInteger(-a.value);

        public static bool operator ==(BigInteger a, BigInteger b) => a.value == b.value;
        public static bool operator !=(BigInteger a, BigInteger b) => a.value != b.value;
        public static bool operator <(BigInteger a, BigInteger b) => a.value < b.value;
        public static bool operator >(BigInteger a, BigInteger b) => a.value > b.value;
        public static bool operator <=(BigInteger a, BigInteger b) => a.value <= b.value;
        public static bool operator >=(BigInteger a, BigInteger b) => a.value >= b.value;

        public override bool Equals(object obj) => obj is BigInteger other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}
