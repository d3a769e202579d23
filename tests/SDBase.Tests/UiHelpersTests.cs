/*
 * Checks the UI helpers against fixed values: colour parsing and formatting between names, hex,
 * RGB text and packed integers, brightness and blend arithmetic, attribute-driven property
 * descriptions, and the two property-grid converters. Sample supplies the attributes
 * PropertyDescriptionHelper reads and the list ListConverter expands. The drop-down test replaces
 * a process-wide list, so it relies on the tests running one at a time.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using ZallaFen;

namespace SDBase.Tests;

public class UiHelpersTests
{
    /// <summary>
    /// Each property carries what one test reads: Host every descriptive attribute, Hidden only
    /// Browsable(false), Items a custom converter.
    /// </summary>
    private class Sample
    {
        [DisplayName("Server name"), Category("Connection"), Description("Host"), DefaultValue("localhost"), StringLength(40)]
        public string Host { get; set; } = "";
        [Browsable(false)]
        public int Hidden { get; set; }
        [TypeConverter(typeof(ListConverter))]
        public List<string> Items { get; set; } = new List<string> { "a", "b" };
    }

    [Fact]
    public void ColoursConvertBetweenNotations()
    {
        Assert.Equal(Color.FromArgb(10, 20, 30), ColorUtilities.ColorFromString("RGB(10,20,30)"));
        Assert.Equal(Color.FromArgb(255, 10, 171).ToArgb(), ColorUtilities.ColorFromString("#FF0AAB").ToArgb());
        Assert.Equal(Color.Red, ColorUtilities.ColorFromString("Red"));
        Assert.Equal("#FF0AAB", ColorUtilities.ColorToHex(ColorUtilities.ColorFromHex("FF0AAB")));
        Assert.Equal(Color.FromArgb(0x80, 1, 2, 3), ColorUtilities.ColorFromHex("#80010203"));
        // 0x123456 splits into the bytes 0x12, 0x34 and 0x56, which are 18, 52 and 86.
        Assert.Equal("RGB(18,52,86)", ColorUtilities.ColorToRGB(ColorUtilities.ColorFromInt(0x123456)));
        Assert.Equal(255, ColorUtilities.RemoveTransparency(Color.FromArgb(0, 1, 2, 3)).A);
        // 177 is half the distance from 100 up to 255 with the fraction dropped; with -0.5 the
        // next line expects half of 100.
        Assert.Equal(177, ColorUtilities.ChangeColorBrightness(Color.FromArgb(100, 100, 100), 0.5f).R);
        Assert.Equal(50, ColorUtilities.ChangeColorBrightness(Color.FromArgb(100, 100, 100), -0.5f).R);
        Assert.Equal(50, ColorUtilities.Blend(Color.FromArgb(200, 0, 0), Color.Black, 0.25).R);
        Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), ColorUtilities.ComplementaryColor(Color.Black).ToArgb());
        Assert.Equal("#0A141E", ColorUtilities.ToHtml(ColorUtilities.FromHtml("#0A141E")));
    }

    [Fact]
    public void BadColoursGiveEmptyOrThrow()
    {
        // ColorFromString answers unreadable input, even null, four parts or a part above 255,
        // with Color.Empty; ColorFromHex gives Empty on a wrong length but throws on blank or
        // non-hex text.
        Assert.Equal(Color.Empty, ColorUtilities.ColorFromString(null));
        Assert.Equal(Color.Empty, ColorUtilities.ColorFromString("1,2,3,4"));
        Assert.Equal(Color.Empty, ColorUtilities.ColorFromString("1,2,300"));
        Assert.Equal(Color.Empty, ColorUtilities.ColorFromHex("12345"));
        Assert.Throws<ArgumentNullException>(() => ColorUtilities.ColorFromHex(" "));
        Assert.Throws<FormatException>(() => ColorUtilities.ColorFromHex("GG0000"));
    }

    [Fact]
    public void PropertyDescriptionsComeFromAttributes()
    {
        var h = new PropertyDescriptionHelper(new Sample());
        Assert.Equal(2, h.Entries.Rows.Count); // Hidden is not browsable
        var row = h.Entries.Select("Name = 'Host'")[0];
        Assert.Equal("Server name", row["DisplayName"]);
        Assert.Equal(40, row["MaxLenght"]);
        Assert.Equal("localhost", h.GetDefaultValue("Host"));
        Assert.Equal(40, h.GetStringLenght("Host"));
        Assert.Equal("Connection", h.GetCategory("Host"));
        Assert.Equal("Host", h.ParamStringFromItem(h.Collection["Host"]).GetValue("Description"));
        // With false as the second argument the non-browsable Hidden is listed too, making three
        // rows.
        Assert.Equal(3, new PropertyDescriptionHelper(new Sample(), false).Entries.Rows.Count);
        // An unknown name, or a property without the attribute, gives an empty string or 0 rather
        // than an exception.
        Assert.Equal("", h.GetDisplayName("Nope"));
        Assert.Equal("", h.GetDefaultValue("Items"));
        Assert.Equal(0, h.GetStringLenght("Nope"));
    }

    [Fact]
    public void StringConverterOffersTheSharedList()
    {
        var c = new PropertyGridStringConverter();
        Assert.True(c.GetStandardValuesExclusive(null));
        // The option list is static, so the second update replaces the first and a new converter
        // instance sees it too.
        PropertyGridStringConverter.UpdateDropdownOptions(new List<string> { "de", "en" });
        Assert.Equal(new[] { "de", "en" }, c.GetStandardValues(null).Cast<string>());
        PropertyGridStringConverter.UpdateDropdownOptions(new[] { "en" });
        Assert.Equal(new[] { "en" }, new PropertyGridStringConverter().GetStandardValues(null).Cast<string>());
    }

    [Fact]
    public void ListConverterShowsOneRowPerElement()
    {
        var sample = new Sample();
        var conv = TypeDescriptor.GetProperties(sample)["Items"].Converter;
        Assert.IsType<ListConverter>(conv);
        // Each element is exposed as a property named by its index in brackets, reading and
        // writing through to the list itself.
        var rows = conv.GetProperties(null, sample.Items, null);
        Assert.Equal(new[] { "[0]", "[1]" }, rows.Cast<PropertyDescriptor>().Select(p => p.Name));
        Assert.Equal("b", rows["[1]"].GetValue(sample.Items));
        rows["[1]"].SetValue(sample.Items, "c");
        Assert.Equal("c", sample.Items[1]);
        Assert.Equal(0, conv.GetProperties(null, new List<string>(), null)?.Count ?? 0); // empty list: base converter
    }
}
