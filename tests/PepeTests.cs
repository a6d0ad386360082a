/*
 * Drives the pepe panel through its purchase flow. The tests check the panel text and sprites, the
 * coin and gem prices, button availability, wrapping selection, the maximum level, persistence
 * across a restart, and the screenshot file. Prices and levels change only through the pressed
 * handlers, and a Frame call refreshes the text and interactable state.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PepeTests : SceneTest
{
    [Fact]
    public void The_panel_shows_the_selected_pepe_and_a_coin_buy_raises_the_level_across_a_restart()
    {
        scene.Frame();
        Assert.Equal("1/1", scene.pepe.numberText.text);
        Assert.Equal("01", scene.pepe.levelText.text);
        Assert.Equal("COMMON PEPE", scene.pepe.rarityText.text);
        Assert.Equal("SMUG FROG PEPE", scene.pepe.pepeNameText.text);
        Assert.Equal("+2 CPC", scene.pepe.effectText.text);
        Assert.Equal("398", scene.pepe.coinpriceText.text);
        // At level 1 the gem price is 4, which is the level plus 3.
        Assert.Equal("4", scene.pepe.gempriceText.text);
        Assert.Same(scene.pepe.pepeSprites[0], scene.pepe.pepeImage.sprite);
        // The coin button stays disabled while the balance of 0 is below the 398 price.
        Assert.False(scene.pepe.buycoin.interactable);

        scene.coins.totalcoins = 1000;
        // The button state is recomputed only on a frame, so the balance change must be followed
        // by Frame before the button is checked.
        scene.Frame();
        Assert.True(scene.pepe.buycoin.interactable);
        scene.Press("pepe", "buyNextLevelCoins");
        scene.Frame();
        // The full unrounded price is taken: 1000 − 398.107 = 601.893.
        Assert.Equal(601.89, scene.coins.totalcoins, 0.01);
        Assert.Equal("2/2", scene.pepe.numberText.text);
        Assert.Equal("PUMPKIN PEPE", scene.pepe.pepeNameText.text);
        Assert.Equal("1.04K", scene.pepe.coinpriceText.text);
        Assert.Same(scene.pepe.pepeSprites[1], scene.pepe.pepeButton.GetComponent<UnityEngine.UI.Button>().image.overrideSprite);

        // A new scene started over the same PlayerPrefs must restore level 2 and its 1.04K price.
        Scene restarted = Started();
        restarted.Frame();
        Assert.Equal("2/2", restarted.pepe.numberText.text);
        Assert.Equal("1.04K", restarted.pepe.coinpriceText.text);
    }

    [Fact]
    public void Switching_wraps_both_ways_gems_buy_at_level_plus_3_and_the_last_level_is_max()
    {
        scene.pepe.pepeLevel = 3;
        scene.pepe.selectedPepeLevel = 3;
        // Moving forward from the highest owned level wraps to 1, and moving back from 1 wraps to
        // 3.
        scene.Press("pepe", "switchPepe", true);
        Assert.Equal(1, scene.pepe.selectedPepeLevel);
        scene.Press("pepe", "switchPepe", false);
        Assert.Equal(3, scene.pepe.selectedPepeLevel);

        scene.coins.gemnumber = 6;
        // At level 3 the gem price is 3 + 3 = 6, so exactly 6 gems buy one level and leave 0.
        scene.Press("pepe", "buyNextLevelGems");
        Assert.Equal(4, scene.pepe.pepeLevel);
        Assert.Equal(0, scene.coins.gemnumber);
        scene.Press("pepe", "buyNextLevelGems");
        // With 0 gems a second press changes nothing.
        Assert.Equal(4, scene.pepe.pepeLevel);

        scene.pepe.pepeLevel = 19;
        scene.coins.totalcoins = 1e12;
        scene.coins.gemnumber = 100;
        // Level 19 counts as the last level: both prices read MAX LVL and both buttons are
        // disabled, even though coins and gems are plentiful.
        scene.Frame();
        Assert.Equal("MAX LVL", scene.pepe.coinpriceText.text);
        Assert.Equal("MAX LVL", scene.pepe.gempriceText.text);
        Assert.False(scene.pepe.buycoin.interactable);
        Assert.False(scene.pepe.buygem.interactable);
    }

    [Fact]
    public void A_pepe_shot_writes_the_screenshot_file()
    {
        File.Delete("Screenshot.png");
        scene.Press("pepe", "PepeShot");
        Assert.True(File.Exists("Screenshot.png"));
        File.Delete("Screenshot.png");
    }
}
