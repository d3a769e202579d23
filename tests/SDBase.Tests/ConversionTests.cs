/*
 * Checks the static conversion, formatting and type-mapping helpers of DataHandlerBase, which
 * using static lets the tests call without a class name. Culture-sensitive cases run inside
 * InCulture, which switches the thread culture to German and restores it afterwards. Bad input is
 * expected to give zero, an empty string or DateTime.MinValue instead of throwing, and type codes
 * are checked to map back and forth.
 */
using System.Globalization;
using ZallaFen;
using static ZallaFen.DataHandlerBase;
using T = ZallaFen.DataTypes.enuSDTypeCodes;

namespace SDBase.Tests;

public class ConversionTests
{
    /// <summary>
    /// The old culture is restored in finally, so a failed assert cannot leave German culture on
    /// the thread for later tests.
    /// </summary>
    private static void InCulture(string name, Action a)
    {
        var old = CultureInfo.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        try { a(); } finally { System.Threading.Thread.CurrentThread.CurrentCulture = old; }
    }

    [Fact]
    public void ConvertsAndFormatsValues() => InCulture("de-DE", () =>
    {
        Assert.True(CBoolean("Ja"));
        Assert.Equal(42, CInt("42"));
        Assert.Equal(1.5, CDouble("1.5"));
        // Under de-DE both dot and comma are accepted as the decimal separator, so "1.5" and "1,5"
        // give the same value.
        Assert.Equal(1.5, CDouble("1,5"));
        Assert.Equal("", CString(DBNull.Value));
        // German formatting puts a dot between the thousands and a comma before the two decimals.
        Assert.Equal("1.234,50", FormatPrice(1234.5, 2));
        Assert.Equal("1.234,50", FormatValue(1234.5, T.TypeDouble));
        Assert.Equal("05.03.2024", FormatValue(new DateTime(2024, 3, 5, 10, 17, 0), "dd.mm.yyyy")); // day.month.year
        Assert.Equal("05.03.2024", FormatValue(new DateTime(2024, 3, 5), T.TypeDate));
        Assert.Equal("Nein", CJaNein(0));
        Assert.Equal("", Zero2Space(0));
        // The text is parsed and its negated value is returned as a float.
        Assert.Equal(-2.5f, NegateValue("2.5"));
    });

    [Fact]
    public void BadInputGivesZeroOrEmpty()
    {
        Assert.False(CBoolean(null));
        Assert.Equal(0, CInt("abc"));
        Assert.Equal(0m, CDecimal("abc"));
        Assert.Equal(0.0, CDouble(null));
        // A negative number cannot be unsigned, so the result is 0.
        Assert.Equal(0u, CUInt("-1"));
        Assert.Equal(1ul, CUInt64("yes"));
        Assert.Equal("", FDate("abc"));
        // A null value gives an empty string whatever the format, while an empty format returns
        // the value's text unchanged.
        Assert.Equal("", FormatValue(null, "0.00"));
        Assert.Equal("x", FormatValue("x", ""));
        Assert.False(IsDate("abc"));
        Assert.Equal(DateTime.MinValue, CDate("abc")); // not today
        Assert.Equal(DateTime.MinValue, CDateOnly(null));
        Assert.False(IsInteger("abc"));
        Assert.False(IsLong("abc"));
    }

    [Fact]
    public void EncryptStringRoundTripsTextLongerThanTheKey()
    {
        string text = "This text is longer than the crypto key itself";
        string enc = EncryptString(text);
        // The cipher gives one output character for each input character, including characters
        // past the key's length.
        Assert.Equal(text.Length, enc.Length);
        Assert.NotEqual(text, enc);
        Assert.Equal(text, DecryptString(enc));
    }

    [Fact]
    public void ChecksClassifyValues()
    {
        Assert.True(IsMeasureHours("Stdn."));
        Assert.False(IsMeasureDays("stdn."));
        Assert.True(IsMeasureDays("Tag"));
        Assert.True(IsMeasureMinutes("min"));
        Assert.True(IsNumericType(typeof(double)));
        Assert.True(IsNumericType(typeof(long)));
        Assert.False(IsNumericType(typeof(string)));
        Assert.True(IsNumericType(T.TypeDecimal));
        Assert.False(IsNumericType(T.TypeString));
        // Thirty-two hex digits in mixed case count as valid MD5 text.
        Assert.True(IsValidMD5("0123456789abcdef0123456789ABCDEF"));
        Assert.False(IsValidMD5("xyz"));
        Assert.Equal(47, GetMD5Hash("abc").Length);
        // Spaces and the slash are removed, leaving only the digits.
        Assert.Equal("0301", CPhoneNumber("030 / 1"));
    }

    [Fact]
    public void MapsTypeCodes()
    {
        Assert.Equal(T.TypeInt64, CSystem2SDType(typeof(long)));
        Assert.Equal(T.TypeInt32, CSystem2SDType(typeof(int)));
        Assert.Equal(T.TypeString, CSystem2SDType(typeof(string)));
        Assert.Equal(T.TypeDateTime, CSystem2SDType(typeof(DateTime))); // keeps the time when saved
        // Guid maps to TypeObject, as the database type BLOB does below.
        Assert.Equal(T.TypeObject, CSystem2SDType(typeof(Guid)));
        // The length in brackets is ignored when a database type name is mapped.
        Assert.Equal(T.TypeString, CDbStringType2SDType("NVARCHAR(50)"));
        Assert.Equal(T.TypeObject, CDbStringType2SDType("BLOB"));
        Assert.Equal(System.Data.DbType.Int64, CSDType2DbType(T.TypeInt64));
        // CSDType2Int and CInt2SDType must invert each other for each of these codes, while the
        // number 0 maps to TypeObject.
        foreach (var t in new[] { T.TypeBoolean, T.TypeInt32, T.TypeInt64, T.TypeDecimal, T.TypeDateTime, T.TypeString, T.TypeMemo })
            Assert.Equal(t, CInt2SDType(CSDType2Int(t)));
        Assert.Equal(T.TypeObject, CInt2SDType(0));
        Assert.Equal("ABC", CVal("abc", T.TypeUCaseString));
        // true converts to 1 for an unsigned target type.
        Assert.Equal(1, CVal(true, T.TypeUInt64));
        Assert.Equal(5000000000L, CVal(5000000000L, CDbStringType2SDType("BIGINT"))); // above 32 bits
        Assert.Equal(5000000000L, CVal("5000000000", T.TypeUInt64));
    }
}
