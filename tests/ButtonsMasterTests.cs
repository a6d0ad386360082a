/*
 * Tests ButtonsMaster by calling its methods through Scene.Press and checking where the effects
 * land. It checks AudioListener.pause and the saved Sound key, the parent each panel or on/off
 * button is moved under, the printed OpenURL line and the click AudioSource.
 */
using UnityEngine;
using Xunit;

public class ButtonsMasterTests : SceneTest
{
    [Fact]
    public void Sound_toggles_is_saved_and_read_back_at_a_restart()
    {
        scene.Press("buttons", "soundcontrol");
        Assert.True(AudioListener.pause);
        // Muting saves Sound as 0; unmuting saves 1, as checked further down.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("buttonsound", Parent(scene.buttons.OFFbutton));
        Assert.Equal("behind", Parent(scene.buttons.ONbutton));

        // pause is cleared before restarting, so only the restarted scene's reading of the saved
        // key can set it again.
        AudioListener.pause = false;
        Scene restarted = Started();
        Assert.True(AudioListener.pause);
        Assert.Equal("buttonsound", Parent(restarted.buttons.OFFbutton));

        restarted.Press("buttons", "soundcontrol");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("buttonsound", Parent(restarted.buttons.ONbutton));
    }

    [Theory]
    [InlineData("shopcontrol", "shop")]
    [InlineData("upgradecontrol", "upgrades")]
    [InlineData("randomcontrol", "randoms")]
    [InlineData("extracontrol", "extras")]
    [InlineData("promocontrol", "promos")]
    public void A_panel_control_shows_its_panel_alone_and_a_second_press_hides_it(string control, string panel)
    {
        string[] panels = { "shop", "upgrades", "randoms", "extras", "promos" };
        scene.Press("buttons", control);
        foreach (string each in panels)
        {
            // Exactly one panel is under shopfront; the other four stay under shopholder.
            Assert.Equal(each == panel ? "shopfront" : "shopholder", Parent(scene.Find(each)));
        }
        scene.Press("buttons", control);
        foreach (string each in panels)
        {
            Assert.Equal("shopholder", Parent(scene.Find(each)));
        }
    }

    [Fact]
    public void Credits_open_over_the_overlay_and_close_behind()
    {
        scene.Press("buttons", "creditscontrol");
        Assert.Equal("creditsoverlay", Parent(scene.buttons.creditspanel));
        scene.Press("buttons", "creditscontrol");
        Assert.Equal("behind", Parent(scene.buttons.creditspanel));
    }

    [Fact]
    public void A_link_is_opened_and_a_click_plays_its_sound()
    {
        scene.Press("buttons", "GoToUrl", "https://example.org/shibe");
        // The stub prints the address instead of opening it, so the test counts that printed line.
        Assert.Equal(1, Printed("OpenURL https://example.org/shibe"));

        scene.Press("buttons", "btnclicksound");
        // The stub AudioSource only records that Play was called.
        Assert.True(scene.buttons.btnclick.isPlaying);
    }
}
