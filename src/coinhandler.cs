using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

/// <summary>
/// Holds the coin and gem balances and the coin rates, shows ads and the notification panel, and
/// pays the reward that a notification announces when it is closed.
/// </summary>
public class coinhandler : MonoBehaviour
{
    public double totalcoins;
    public int gemnumber;
    public double cps;
    public double cperclick;

    public int ach_1;
    public int ach_3;
    public int ach_4;
    public int ach_6;

    public bool loadad;
    public bool showPromoAd;
    // The promo buttons are on while no promo ad is pending.
    public bool promoButOn => !showPromoAd && !PromoAdShown;
    public bool PromoAdShown;
    private int adcounter;

    public bool waitingReward;
    public int waitingRewardType;
    public int waitingRewardValue;
    public int notificationType;
    public string NOTtitle;
    public string NOTcontent;

    public ShopHandler shophandler;
    public UpgradeHandler upgradehandler;

    // Like ButtonsMaster's panels, the notification is shown by moving it under the overlay and
    // hidden by moving it behind.
    public GameObject notificationpanel;
    public GameObject notificationoverlay;
    public GameObject behind;
    public Text NOTtitleText;
    public Text NOTcontentText;

    void Start()
    {
        CheckCoinUpgrades();
    }

    void Update()
    {
        if (loadad)
        {
            Advertisement.Show("video");
            loadad = false;
        }
        if (showPromoAd)
        {
            showPromoAd = false;
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = PromoAdResult });
        }
    }

    // PromoHandler turns PromoAdShown into the reward on its next Update.
    void PromoAdResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PromoAdShown = true;
        }
    }

    /// <summary>
    /// Whole numbers under 1000, else thousands, millions or billions with at most two decimals.
    /// </summary>
    public static string KMBMaker(double num)
    {
        if (num >= 1000000000)
        {
            return (num / 1000000000).ToString("0.##", CultureInfo.InvariantCulture) + "B";
        }
        if (num >= 1000000)
        {
            return (num / 1000000).ToString("0.##", CultureInfo.InvariantCulture) + "M";
        }
        if (num >= 1000)
        {
            return (num / 1000).ToString("0.##", CultureInfo.InvariantCulture) + "K";
        }
        return System.Math.Floor(num).ToString(CultureInfo.InvariantCulture);
    }

    public void SetDouble(string key, double value)
    {
        PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// cps and cperclick from the shop items' gains, plus the item-count upgrades, times the
    /// percent upgrades at 2% a level.
    /// </summary>
    public void CheckCoinUpgrades()
    {
        double coinspersecond = 0;
        double coinsperclick = 1;
        double percents = 1;
        double percentc = 1;

        foreach (ShopHandler.Item item in shophandler.shopitems)
        {
            if (item.gaintype == "s")
            {
                coinspersecond += item.gain * item.count;
            }
            if (item.gaintype == "c")
            {
                coinsperclick += item.gain * item.count;
            }
        }
        foreach (UpgradeHandler.Upgrade upgrade in upgradehandler.upgrades)
        {
            switch (upgrade.gaintype)
            {
                case "itemcounts":
                    coinspersecond += shophandler.countitems() * upgrade.count;
                    break;
                case "itemcountc":
                    coinsperclick += shophandler.countitems() * upgrade.count;
                    break;
                case "percents":
                    percents *= 1 + 0.02 * upgrade.count;
                    break;
                case "percentc":
                    percentc *= 1 + 0.02 * upgrade.count;
                    break;
            }
        }
        cps = coinspersecond * percents;
        cperclick = coinsperclick * percentc;
    }

    public void analytics_eventitembought(string name, int count)
    {
        Analytics.CustomEvent("item bought", new Dictionary<string, object>
        {
            { "item", name },
            { "count", count }
        });
    }

    /// <summary>
    /// True on every 10th call.
    /// </summary>
    public bool check_ifshouldshowad(string reason)
    {
        adcounter++;
        return adcounter % 10 == 0;
    }

    public void notificationShow()
    {
        NOTtitleText.text = NOTtitle;
        NOTcontentText.text = NOTcontent;
        notificationpanel.transform.SetParent(notificationoverlay.transform);
    }

    /// <summary>
    /// Pays a waiting reward, coins for type 1 and gems for type 2, then hides the panel.
    /// </summary>
    public void notificationClose()
    {
        if (waitingReward)
        {
            if (waitingRewardType == 1)
            {
                totalcoins += waitingRewardValue;
            }
            if (waitingRewardType == 2)
            {
                gemnumber += waitingRewardValue;
            }
            waitingReward = false;
        }
        notificationpanel.transform.SetParent(behind.transform);
    }
}
