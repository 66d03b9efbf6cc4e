/*
 * Keeps idle-game currency amounts exact past the long range by wrapping
 * System.Numerics.BigInteger in a struct. Int and long values convert into it implicitly.
 * Converting back to int or long needs an explicit cast, which throws OverflowException when the
 * value does not fit. Arithmetic and comparison operators forward to the wrapped value and wrap
 * each result in a new struct. ToString and Parse form a round trip through plain
 * invariant-culture digits.
 */
using System.Globalization;
using System.Numerics;

// 방치형 재화용 큰 수 (long 범위를 넘어도 정확함)
public struct T_BigInteger
{
    /// <summary>
    /// The struct's default value wraps BigInteger zero, so a field that was never assigned reads
    /// as 0.
    /// </summary>
    private BigInteger value;

    private T_BigInteger(BigInteger _value)
    {
        value = _value;
    }

    public static implicit operator T_BigInteger(int i)
    {
        return new T_BigInteger(i);
    }

    public static implicit operator T_BigInteger(long l)
    {
        return new T_BigInteger(l);
    }

    public static explicit operator int(T_BigInteger a)
    {
        return (int)a.value;
    }

    public static explicit operator long(T_BigInteger a)
    {
        return (long)a.value;
    }

    public static T_BigInteger operator +(T_BigInteger a, T_BigInteger b)
    {
        return new T_BigInteger(a.value + b.value);
    }

    public static T_BigInteger operator -(T_BigInteger a, T_BigInteger b)
    {
        return new T_BigInteger(a.value - b.value);
    }

    public static T_BigInteger operator *(T_BigInteger a, T_BigInteger b)
    {
        return new T_BigInteger(a.value * b.value);
    }

    public static T_BigInteger operator /(T_BigInteger a, T_BigInteger b)
    {
        // Division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3; a zero divisor
        // throws DivideByZeroException.
        return new T_BigInteger(a.value / b.value);
    }

    public static T_BigInteger operator %(T_BigInteger a, T_BigInteger b)
    {
        // The remainder takes the sign of the dividend: -7 % 3 gives -1.
        return new T_BigInteger(a.value % b.value);
    }

    public static T_BigInteger operator ++(T_BigInteger a)
    {
        // A new value is returned, and C# writes it back to the variable, so both x++ and ++x work
        // on this immutable wrapper.
        return new T_BigInteger(a.value + 1);
    }

    public static T_BigInteger operator --(T_BigInteger a)
    {
        return new T_BigInteger(a.value - 1);
    }

    public static bool operator ==(T_BigInteger a, T_BigInteger b)
    {
        return a.value == b.value;
    }

    public static bool operator !=(T_BigInteger a, T_BigInteger b)
    {
        return a.value != b.value;
    }

    public static bool operator <(T_BigInteger a, T_BigInteger b)
    {
        return a.value < b.value;
    }

    public static bool operator >(T_BigInteger a, T_BigInteger b)
    {
        return a.value > b.value;
    }

    public static bool operator <=(T_BigInteger a, T_BigInteger b)
    {
        return a.value <= b.value;
    }

    public static bool operator >=(T_BigInteger a, T_BigInteger b)
    {
        return a.value >= b.value;
    }

    public override bool Equals(object obj)
    {
        // Only a boxed T_BigInteger can match, so a boxed int 5 is not Equal to a T_BigInteger
        // holding 5, even though == accepts the int through the implicit conversion.
        return obj is T_BigInteger && ((T_BigInteger)obj).value == value;
    }

    public override int GetHashCode()
    {
        // The hash follows the wrapped BigInteger, so values that are equal by == hash alike as
        // dictionary keys.
        return value.GetHashCode();
    }

    // 숫자만 (ES2 저장용)
    public override string ToString()
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static T_BigInteger Parse(string s)
    {
        // Text that is not an integer, such as "1.5", throws FormatException; a leading minus sign
        // and surrounding whitespace are accepted.
        return new T_BigInteger(BigInteger.Parse(s, CultureInfo.InvariantCulture));
    }
}
