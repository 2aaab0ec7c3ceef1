/*
 * Checks CGameConvert's text conversions. Numbers may carry a "0x" hex prefix. Arrays split on a
 * chosen separator, and each bad or empty piece takes the default. Vector3, Quaternion and Color
 * parsing falls back to the whole default when the piece count or any piece is wrong. The last
 * test switches the current culture to German, where the comma is the decimal mark, to show that
 * decimals still read and write with a dot.
 */
using UnityEngine;
using Xunit;

public class CGameConvertTests
{
    [Fact]
    public void ConvertsNumbersAndTheirArrays()
    {
        Assert.Equal(42, CGameConvert.StringToInt("42", 0));
        Assert.Equal(31, CGameConvert.StringToInt("0x1F", 0));
        // The same hex bits read as int wrap to -1, and read as uint give 4294967295.
        Assert.Equal(-1, CGameConvert.StringToInt("0xFFFFFFFF", 0));
        Assert.Equal(4294967295u, CGameConvert.StringToUInt("0xFFFFFFFF", 0));
        Assert.Equal(255L, CGameConvert.StringToInt64("0xFF", 0));
        Assert.Equal(2.5f, CGameConvert.StringToFloat("2.5", 0f));
        Assert.Equal(0.25, CGameConvert.StringToDouble("0.25", 0));
        // Bool text is trimmed and read without regard to case.
        Assert.True(CGameConvert.StringToBool(" TRUE ", false));
        // The empty middle piece takes the default 0 while its neighbours still parse.
        Assert.Equal(new[] { 1, 0, 3 }, CGameConvert.StringToIntArray("1,,3", 0, ','));
        // The unparsable "x" takes the default 9.
        Assert.Equal(new uint[] { 5, 9 }, CGameConvert.StringToUIntArray("5;x", 9, ';'));
        Assert.Equal(new long[] { 7, 8 }, CGameConvert.StringToInt64Array("7,8", 0, ','));
        Assert.Equal(new[] { 1.5f, 2f }, CGameConvert.StringToFloatArray("1.5|2", 0f, '|'));
        Assert.Equal(new[] { 1.0, 3.0 }, CGameConvert.StringToDoubleArray("1,bad", 3.0, ','));
        Assert.Equal(new[] { true, false }, CGameConvert.StringToBoolArray("true,1", false, ','));
        // Array pieces are not trimmed, so " b" keeps its space.
        Assert.Equal(new[] { "a", " b" }, CGameConvert.StringToStringArray("a, b", "", ','));
        Assert.Equal("x", CGameConvert.StringToString("", "x"));
    }

    [Fact]
    public void BadOrEmptyStringsGiveTheDefault()
    {
        Assert.Equal(7, CGameConvert.StringToInt("seven", 7));
        Assert.Equal(7, CGameConvert.StringToInt(null, 7));
        // "-1" is no valid uint, so the default 3 comes back.
        Assert.Equal(3u, CGameConvert.StringToUInt("-1", 3));
        Assert.Equal(4L, CGameConvert.StringToInt64("", 4));
        Assert.Equal(1.5f, CGameConvert.StringToFloat("1.2.3", 1.5f));
        Assert.Equal(2.5, CGameConvert.StringToDouble("x", 2.5));
        // The default true is returned, since "1" does not parse as a bool (with default false,
        // "true,1" gives true then false).
        Assert.True(CGameConvert.StringToBool("1", true));
        Vector3 v = new Vector3(9, 9, 9);
        // Two pieces are too few for a Vector3, so the whole default comes back and x is 9, not 1.
        Assert.Equal(9f, CGameConvert.StringToVector3("1,2", v).x);
        Assert.Equal(9f, CGameConvert.StringToVector3("1,a,2", v).x);
        Quaternion q = new Quaternion();
        q.w = 5;
        Assert.Equal(5f, CGameConvert.StringToQuaternion("1,2,3", q).w);
        Color c = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        // Five pieces are too many for a Color, and 256 is past a byte, so both calls return the
        // default unchanged.
        Assert.Equal(c, CGameConvert.StringToColor("1,2,3,4,5", c));
        Assert.Equal(c, CGameConvert.StringToColorByte("256,0", c));
    }

    [Fact]
    public void ConvertsVectorsAndColoursBothWays()
    {
        Vector3 v = CGameConvert.StringToVector3("1,2.5,0", Vector3.zero);
        Assert.Equal("1,2.5,0", CGameConvert.Vector3ToString(v));
        Quaternion q = CGameConvert.StringToQuaternion("0,0.5,0,1", new Quaternion());
        Assert.Equal("0,0.5,0,1", CGameConvert.QuaternionToString(q));
        // Unlike a Vector3, a two-piece colour is accepted and comes out as red with alpha 1.
        Assert.Equal(new Color(1f, 0f, 0f, 1f), CGameConvert.StringToColor("1,0", Color.black));
        Color fromBytes = CGameConvert.StringToColorByte("255,51,0", Color.black);
        // Byte values are divided by 255: 51 / 255 = 0.2.
        Assert.Equal(new Color(1f, 0.2f, 0f, 1f), fromBytes);
        Assert.Equal("-3", CGameConvert.IntToString(-3));
        Assert.Equal("3", CGameConvert.IntToString(3, "x"));
        Assert.Equal("4", CGameConvert.UIntToString(4u));
        Assert.Equal("4", CGameConvert.UIntToString(4u, "x"));
        Assert.Equal("-5", CGameConvert.Int16ToString(-5));
        Assert.Equal("5", CGameConvert.UInt16ToString(5));
        Assert.Equal("6000000000", CGameConvert.Int64ToString(6000000000L));
        Assert.Equal("0.5", CGameConvert.DoubleToString(0.5));
        Assert.True(CGameConvert.StringToBool(CGameConvert.BoolToString(true), false));
    }

    [Fact]
    public void DotDecimalsReadAndWriteAlikeUnderACommaCulture()
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // The culture is restored in finally, so a failing assertion cannot leave the comma
        // culture set for later tests in the process.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Equal(2.5f, CGameConvert.StringToFloat("2.5", 0f));
            Assert.Equal(0.25, CGameConvert.StringToDouble("0.25", 0));
            Assert.Equal("0.5", CGameConvert.DoubleToString(0.5));
            // The round trip relies on Vector3ToString writing "2.5": a comma decimal would split
            // the text into four pieces and give back the default.
            Vector3 v = CGameConvert.StringToVector3(CGameConvert.Vector3ToString(new Vector3(1f, 2.5f, 0f)), Vector3.zero);
            Assert.Equal(2.5f, v.y);
            Quaternion q = new Quaternion();
            q.y = 0.5f;
            Assert.Equal(0.5f, CGameConvert.StringToQuaternion(CGameConvert.QuaternionToString(q), new Quaternion()).y);
            Assert.Equal(0.5f, CGameConvert.StringToColor("1,0.5", Color.black).g);
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }
}
