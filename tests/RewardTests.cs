/*
 * Covers the two reward paths, promo ads and cheat codes, both of which go through the coins
 * notification. A reward is staged as waitingRewardValue while the notification panel is under
 * "notificationoverlay". It is paid only when notificationClose moves the panel back under
 * "behind". The tests check payouts by promo index, single payment on repeated closes, progress
 * kept through wrong presses, and a used cheat that only warns after a restart.
 */
using Xunit;

public class RewardTests : SceneTest
{
    static void Enter(Scene target, string code, params int[] presses)
    {
        // Each number is sent as one press to the named cheat handler, in order.
        foreach (int press in presses) target.Press("cheat", code, press);
    }

    void WatchPromo(int index)
    {
        // The frames before and after the click let the promo become clickable and then show its
        // ad and notification.
        scene.Frame();
        Assert.True(scene.Click("promos", index));
        scene.Frame();
        scene.Frame();
    }

    [Fact]
    public void A_promo_ad_is_shown_and_closing_its_notification_pays_coins_from_cps()
    {
        scene.coins.cps = 5;
        scene.Frame();
        Assert.True(scene.Click("promos", 0));
        scene.Frame();
        // While one promo is active, another cannot be clicked.
        Assert.False(scene.Click("promos", 1));
        scene.Frame();

        Assert.Equal(1, Printed("Ad shown: rewardedVideo"));
        Assert.Equal("notificationoverlay", Parent(scene.coins.notificationpanel));
        Assert.Equal("Reward!", scene.coins.NOTtitleText.text);
        int reward = scene.coins.waitingRewardValue;
        Assert.InRange(reward, 1005, 5999);
        // Nothing is paid while the notification is open.
        Assert.Equal(0, scene.coins.totalcoins);

        scene.Press("coins", "notificationClose");
        Assert.Equal(reward, scene.coins.totalcoins);
        Assert.Equal("behind", Parent(scene.coins.notificationpanel));
        scene.Frame();
        // After the close, a frame makes the promo clickable again.
        Assert.True(scene.Click("promos", 0));
    }

    [Fact]
    public void Promo_effects_7_pays_nothing_3_pays_from_cperclick_and_2_adds_the_pepe_bonus()
    {
        WatchPromo(3);
        // Promo 3 shows no ad and opens no notification.
        Assert.Equal(0, Printed("Ad shown: rewardedVideo"));
        Assert.Equal("behind", Parent(scene.coins.notificationpanel));

        WatchPromo(2);
        scene.Press("coins", "notificationClose");
        // With the starting coins per click, promo 2 pays a value in this range.
        Assert.InRange(scene.coins.totalcoins, 1001, 1999);

        scene.pepe.selectedPepeLevel = 3;
        WatchPromo(1);
        scene.Press("coins", "notificationClose");
        Assert.Equal(3, scene.coins.gemnumber);

        scene.pepe.selectedPepeLevel = 8;
        WatchPromo(1);
        scene.Press("coins", "notificationClose");
        // With the selected level at 8, promo 1 adds 4 more gems to the earlier 3, so the gem
        // reward is not the selected level itself.
        Assert.Equal(7, scene.coins.gemnumber);
    }

    [Fact]
    public void Cheat_codes_pay_their_reward_when_the_notification_closes()
    {
        Enter(scene, "cheatcode1", 3, 3, 3, 1, 3, 3, 2);
        Assert.Equal("Cheat 01", scene.coins.NOTtitleText.text);
        Assert.Equal(0, scene.coins.totalcoins);
        scene.Press("coins", "notificationClose");
        // A second close after the reward is paid adds nothing more, so the total stays at 50000.
        scene.Press("coins", "notificationClose");
        Assert.Equal(50000, scene.coins.totalcoins);

        Enter(scene, "cheatcode2", 2, 2, 3, 2, 2);
        scene.Press("coins", "notificationClose");
        Assert.Equal(7, scene.coins.gemnumber);
    }

    [Fact]
    public void A_wrong_press_keeps_cheat_progress_and_a_second_use_only_warns()
    {
        // The stray 2 in third place does not reset progress, and the remaining presses still
        // complete the code.
        Enter(scene, "cheatcode1", 3, 3, 2, 3, 1, 3, 3, 2);
        scene.Press("coins", "notificationClose");
        Assert.Equal(50000, scene.coins.totalcoins);

        Scene restarted = Started();
        // The used state persists in PlayerPrefs, so entering the same code after a restart only
        // opens a Warning notification with no reward staged.
        Enter(restarted, "cheatcode1", 3, 3, 3, 1, 3, 3, 2);
        Assert.Equal("Warning", restarted.coins.NOTtitleText.text);
        Assert.Equal("notificationoverlay", Parent(restarted.coins.notificationpanel));
        Assert.False(restarted.coins.waitingReward);
        restarted.Press("coins", "notificationClose");
        Assert.Equal(0, restarted.coins.totalcoins);
    }
}
