/*
 * Exercises the shop items and upgrades: affordability, price deduction, cost growth, counters,
 * persistence, and the coin rates derived from both arrays. A purchase takes the current cost from
 * totalcoins, increments the count, and saves Count and Cost keys named after the item. It then
 * recomputes cperclick or cps and reports analytics and achievements to the console, where Printed
 * counts the lines. Clickability is refreshed by Frame, so tests set balances and then advance a
 * frame before clicking.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    [Fact]
    public void Buying_a_shop_item_takes_its_price_counts_up_and_saves()
    {
        scene.coins.totalcoins = 100;
        scene.Frame();
        // With 100 coins, item 2 is unaffordable while item 0 at 15 is not.
        Assert.False(scene.Click("shop", 2));
        Assert.True(scene.Click("shop", 0));

        ItemScript zapiekanka = scene.shop.buttonItems[0].GetComponent<ItemScript>();
        // 100 − 15 = 85, and the item's next cost becomes 27.
        Assert.Equal(85, scene.coins.totalcoins);
        Assert.Equal("27", zapiekanka.price.text);
        Assert.Equal("1", zapiekanka.count.text);
        Assert.Equal("+1/c", zapiekanka.gain.text);
        Assert.True(scene.shop.buy.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("ZapiekankaCount"));
        Assert.Equal("27", PlayerPrefs.GetString("ZapiekankaCost"));
        // The base of 1 coin per click plus this item's +1 gives 2.
        Assert.Equal(2, scene.coins.cperclick);
        Assert.Equal(1, Printed("Analytics item bought: item=Zapiekanka, count=1"));
        Assert.Equal(1, Printed("Achievement ACHIEVEMENT_ID_1 100%"));

        scene.Frame();
        // The refreshed button for item 1 is now disabled at the 85 balance.
        Assert.False(scene.Click("shop", 1));
    }

    [Fact]
    public void Every_tenth_purchase_shows_an_interstitial_and_the_fifteenth_ice_cream_an_achievement()
    {
        scene.coins.totalcoins = 1e9;
        scene.shop.shopitems[1].count = 5;
        // Nine purchases take the ice-cream count from 5 to 14, one short of both the tenth
        // purchase and the count of 15.
        for (int i = 0; i < 9; i++) scene.Click("shop", 1);
        scene.Frame();
        Assert.Equal(0, Printed("Ad shown: video"));
        Assert.Equal(0, Printed("Achievement ACHIEVEMENT_ID_6 100%"));

        scene.Click("shop", 1);
        scene.Frame();
        Assert.Equal(1, Printed("Ad shown: video"));
        Assert.Equal(1, Printed("Achievement ACHIEVEMENT_ID_6 100%"));
        // Each of the 15 ice creams adds 1 coin per second.
        Assert.Equal(15, scene.coins.cps);
    }

    [Fact]
    public void A_purchase_the_balance_does_not_cover_does_nothing()
    {
        scene.coins.totalcoins = 10;
        // Invoking the button listeners directly skips the frame-based interactable check, so the
        // handlers' own balance check must refuse the purchase.
        scene.shop.buttonItems[0].GetComponent<Button>().onClick.Invoke();
        scene.upgrades.buttonUpgrades[0].GetComponent<Button>().onClick.Invoke();

        Assert.Equal(10, scene.coins.totalcoins);
        Assert.Equal(0, scene.shop.shopitems[0].count);
        Assert.Equal(15, scene.shop.shopitems[0].cost);
        Assert.Equal(0, scene.upgrades.upgrades[0].count);
        Assert.False(PlayerPrefs.HasKey("ZapiekankaCount"));
        // A refused purchase must print nothing at all: no analytics, ad or achievement lines.
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void The_item_count_achievements_are_reported_once_at_100_and_200()
    {
        scene.shop.shopitems[0].count = 99;
        scene.shop.countitems();
        Assert.Equal(0, Printed("Achievement ACHIEVEMENT_ID_3 100%"));

        scene.shop.shopitems[1].count = 1;
        // countitems returns the total across all items, here 99 + 1 = 100, which reaches the
        // first threshold.
        Assert.Equal(100, scene.shop.countitems());
        scene.shop.countitems();
        // Calling countitems again at the same total must not report the achievement a second
        // time.
        Assert.Equal(1, Printed("Achievement ACHIEVEMENT_ID_3 100%"));
        Assert.Equal(0, Printed("Achievement ACHIEVEMENT_ID_4 100%"));

        scene.shop.shopitems[2].count = 100;
        scene.shop.countitems();
        scene.shop.countitems();
        // A total of 200 reports the second achievement once.
        Assert.Equal(1, Printed("Achievement ACHIEVEMENT_ID_4 100%"));
    }

    [Fact]
    public void Buying_an_upgrade_takes_its_price_raises_the_cost_and_the_rate()
    {
        scene.shop.shopitems[1].count = 10;
        scene.coins.totalcoins = 1000;
        scene.Frame();
        // Upgrade 4 is not affordable, while upgrade 3 costs exactly the 1000 balance, which
        // leaves 0.
        Assert.False(scene.Click("upgrades", 4));
        Assert.True(scene.Click("upgrades", 3));

        UpgradeScript goldenBowl = scene.upgrades.buttonUpgrades[3].GetComponent<UpgradeScript>();
        Assert.Equal(0, scene.coins.totalcoins);
        // The next cost grows to about 7.94 times the old price of 1000.
        Assert.Equal(7943.28, scene.upgrades.upgrades[3].cost, 0.01);
        Assert.Equal("7.94K", goldenBowl.price.text);
        Assert.Equal("1", goldenBowl.count.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Golden BowlCount"));
        Assert.True(PlayerPrefs.HasKey("Golden BowlCost"));
        // Ten ice creams give 10 per second, and one upgrade 3 adds 2%: 10 × 1.02 = 10.2.
        Assert.Equal(10.2, scene.coins.cps, 6);
    }

    [Fact]
    public void The_upgrade_gain_text_follows_its_gaintype()
    {
        Scene fresh = new Scene();
        fresh.shop.shopitems[0].count = 2;
        fresh.shop.shopitems[1].count = 1;
        foreach (UpgradeHandler.Upgrade upgrade in fresh.upgrades.upgrades) upgrade.count = 2;
        // Counts are set before Start, so the gain texts are built from them on start-up.
        fresh.Start();

        string[] expected = { "+6/s", "+6/c", "+2%/ to coins/c", "+2%/ to coin/s", "+5 m/lvl", "100x c/lvl", "100x s/lvl", "+1% /lvl" };
        for (int i = 0; i < expected.Length; i++)
        {
            Assert.Equal(expected[i], fresh.upgrades.buttonUpgrades[i].GetComponent<UpgradeScript>().gain.text);
        }
    }

    [Fact]
    public void Coin_rates_add_item_gains_and_item_count_upgrades_then_apply_percents()
    {
        ShopHandler.Item[] items = scene.shop.shopitems;
        UpgradeHandler.Upgrade[] upgrades = scene.upgrades.upgrades;
        items[0].count = 2;
        items[1].count = 3;
        items[2].count = 1;
        upgrades[0].count = 1;
        upgrades[1].count = 2;
        upgrades[2].count = 5;
        upgrades[3].count = 10;
        upgrades[4].count = 9;

        scene.coins.CheckCoinUpgrades();
        // Upgrade 3 at count 10 adds 10 × 2% = 20% to the summed per-second gains, matching its
        // "+2%/ to coin/s" text.
        Assert.Equal((3 + 8 + 6) * 1.2, scene.coins.cps, 6);
        // Upgrade 2 at count 5 adds 5 × 2% = 10% to the summed per-click gains.
        Assert.Equal((1 + 2 + 12) * 1.1, scene.coins.cperclick, 6);
    }
}
