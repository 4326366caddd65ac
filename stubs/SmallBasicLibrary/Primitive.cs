// Stand-in for the Small Basic library's Primitive, written for this project from what
// _SmallBasicProgram.cs calls: a value that is text or a number.
using System;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Holds only text; unlike Small Basic's Primitive it has no indexer, so no value can be used
    /// as an array.
    /// </summary>
    public struct Primitive
    {
        readonly string text;

        Primitive(string text)
        {
            this.text = text;
        }

        string Text => text ?? "";

        // Reads as a number only with a leading sign and a decimal point at most, so "5-" stays text.
        bool IsNumber(out decimal number) =>
            decimal.TryParse(Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);

        internal decimal Value => IsNumber(out decimal number) ? number : 0;

        internal static Primitive Number(decimal number) => new Primitive(number.ToString(CultureInfo.InvariantCulture));

        static Primitive Boolean(bool value) => new Primitive(value ? "True" : "False");

        public static implicit operator Primitive(string text) => new Primitive(text);

        public static implicit operator Primitive(double number) => Number((decimal)number);

        public static Primitive operator +(Primitive left, Primitive right) =>
            left.IsNumber(out decimal a) && right.IsNumber(out decimal b) ? Number(a + b) : new Primitive(left.Text + right.Text);

        public static Primitive operator -(Primitive left, Primitive right) => Number(left.Value - right.Value);

        public static Primitive operator -(Primitive value) => Number(-value.Value);

        public static Primitive operator <(Primitive left, Primitive right) => Boolean(left.Value < right.Value);

        public static Primitive operator >(Primitive left, Primitive right) => Boolean(left.Value > right.Value);

        public static Primitive operator <=(Primitive left, Primitive right) => Boolean(left.Value <= right.Value);

        public static Primitive operator >=(Primitive left, Primitive right) => Boolean(left.Value >= right.Value);

        public static Primitive operator ==(Primitive left, Primitive right) => Boolean(left.Equals(right));

        public static Primitive operator !=(Primitive left, Primitive right) => Boolean(!left.Equals(right));

        // In value when both sides read as numbers, else as text.
        public override bool Equals(object other) =>
            other is Primitive right && (IsNumber(out decimal a) && right.IsNumber(out decimal b) ? a == b : Text == right.Text);

        public override int GetHashCode() => IsNumber(out decimal number) ? number.GetHashCode() : Text.GetHashCode();

        public override string ToString() => Text;

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.Text, "True", StringComparison.OrdinalIgnoreCase);

        public static Primitive op_And(Primitive left, Primitive right) => Boolean(ConvertToBoolean(left) && ConvertToBoolean(right));
    }
}
