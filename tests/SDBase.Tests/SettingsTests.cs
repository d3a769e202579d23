/*
 * Checks that GlobalSettingsAdv.Instance is one shared object whose PoisonStyles keep the last
 * style added under a name, that removing a missing name does nothing, and that a null name
 * throws.
 */
using GlobalSettings;
using ZallaFen;

namespace SDBase.Tests;

public class SettingsTests
{
    [Fact]
    public void GlobalSettingsKeepStylesPerProcess()
    {
        var gs = GlobalSettingsAdv.Instance;
        Assert.Same(gs, GlobalSettingsAdv.Instance);
        Assert.NotNull(gs.LanguageHandler);
        gs.AddPoisonStyle("p1", new PoisonStyleAbstract(1, 2));
        gs.AddPoisonStyle("p1", new PoisonStyleAbstract(3, 4)); // last call wins
        Assert.Equal(3, GlobalSettingsAdv.Instance.PoisonStyles["p1"].PoisonColorStyle);
        gs.RemovePoisonStyle("p1");
        gs.RemovePoisonStyle("p1");
        Assert.False(gs.PoisonStyles.ContainsKey("p1"));
        Assert.Throws<ArgumentNullException>(() => gs.AddPoisonStyle(null, new PoisonStyleAbstract()));
    }
}
