/*
 * Builds the game's scene in code and drives it the way Unity would. The constructor creates each
 * object with Root (tracked in roots) or Child (reachable only through its parent), adds the
 * scripts and assigns their public references directly. Start and Frame send Start and Update to
 * every scripted object found by a depth-first walk of roots. Press, Click and Find let a caller
 * act like the player, and Show prints the tree with a line of balances. Prefabs are made outside
 * roots, so they are never walked, broadcast to or found.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as Unity would load it, built in code: one object per script with its references
/// wired, the button prefabs, and a small sample of shop, upgrade, promo, extra and random data.
/// Sprites are blank placeholders.
/// </summary>
public class Scene
{
    /// <summary>
    /// Only objects made by Root are listed here. Their order sets the order in which Broadcast,
    /// Find and Show visit them.
    /// </summary>
    public readonly List<GameObject> roots = new List<GameObject>();
    public readonly coinhandler coins;
    public readonly ButtonsMaster buttons;
    public readonly ShopHandler shop;
    public readonly UpgradeHandler upgrades;
    public readonly PromoHandler promos;
    public readonly ExtraHandler extras;
    public readonly RandomHandler randoms;
    public readonly pepeHandler pepe;
    public readonly cheatcode cheat;
    public readonly GameObject shibe;
    public readonly cosmeticscript cosmetic;
    public readonly clicktext clicktext;

    public Scene()
    {
        // Panels are shown or hidden by reparenting them under these roots. The tests expect the
        // five shop panels to move between shopholder and shopfront, and the credits panel between
        // behind and creditsoverlay.
        GameObject behind = Root("behind");
        GameObject shopfront = Root("shopfront");
        GameObject shopholder = Root("shopholder");
        GameObject buttonsound = Root("buttonsound");
        GameObject creditsoverlay = Root("creditsoverlay");
        GameObject notificationoverlay = Root("notificationoverlay");

        // The shop and upgrade handlers are attached further down. coinhandler.Start runs
        // CheckCoinUpgrades over both lists, so both must be wired before Start is called.
        coins = Root("coins").AddComponent<coinhandler>();
        coins.notificationpanel = Child(behind, "notification");
        coins.notificationoverlay = notificationoverlay;
        coins.behind = behind;
        coins.NOTtitleText = Child(coins.notificationpanel, "title").AddComponent<Text>();
        coins.NOTcontentText = Child(coins.notificationpanel, "content").AddComponent<Text>();

        shop = Child(shopholder, "shop").AddComponent<ShopHandler>();
        shop.coinhandler = coins;
        shop.buy = shop.gameObject.AddComponent<AudioSource>();
        // The field names given here must be public fields of ItemScript, because Prefab assigns
        // them by reflection.
        shop.button = Prefab<ItemScript>("Item", "name", "price", "count", "gain");
        // With gaintype "c" an item adds gain times count to coins per click, which starts at 1;
        // with "s" it adds to coins per second. For example, owning 3 Zapiekanka gives a cperclick
        // of 1 + 3 = 4 before the percent upgrades.
        shop.shopitems = new[]
        {
            Item("Zapiekanka", 15, 1, "c"),
            Item("Ice Cream", 100, 1, "s"),
            Item("Pierogi", 1100, 8, "s")
        };
        coins.shophandler = shop;

        upgrades = Child(shopholder, "upgrades").AddComponent<UpgradeHandler>();
        upgrades.coinhandler = coins;
        upgrades.shophandler = shop;
        upgrades.buy = upgrades.gameObject.AddComponent<AudioSource>();
        upgrades.buttonupgrade = Prefab<UpgradeScript>("Upgrade", "name", "description", "price", "count", "gain");
        // CheckCoinUpgrades reads only the itemcounts, itemcountc, percents and percentc types;
        // the other types are not used there. For example, Golden Paw at count 2 multiplies
        // cperclick by 1 + 0.02 × 2 = 1.04, so 4 becomes 4.16.
        upgrades.upgrades = new[]
        {
            Upgrade("Hungry Shibe", 500, "itemcounts", "coins per second for every item"),
            Upgrade("Strong Paw", 500, "itemcountc", "coins per click for every item"),
            Upgrade("Golden Paw", 1000, "percentc", "2% more coins per click"),
            Upgrade("Golden Bowl", 1000, "percents", "2% more coins per second"),
            Upgrade("Long Nap", 2000, "idle5min", "5 more minutes of idle time"),
            Upgrade("Daily Clicks", 5000, "dailybonus100c", "a daily bonus of 100 clicks"),
            Upgrade("Daily Bowl", 5000, "dailybonus100s", "a daily bonus of 100 seconds"),
            Upgrade("Idle Rate", 3000, "idlerate1", "1% more idle income")
        };
        coins.upgradehandler = upgrades;

        pepe = Root("pepe").AddComponent<pepeHandler>();
        pepe.Coinhandler = coins;
        // maxLevel matches the 19 sprites built below: Range(1, 19) yields levels 1 to 19, named
        // pepe1 to pepe19.
        pepe.maxLevel = 19;
        pepe.levelText = Child(pepe.gameObject, "level").AddComponent<Text>();
        pepe.numberText = Child(pepe.gameObject, "number").AddComponent<Text>();
        pepe.rarityText = Child(pepe.gameObject, "rarity").AddComponent<Text>();
        pepe.rarityTextTop = Child(pepe.gameObject, "raritytop").AddComponent<Text>();
        pepe.pepeNameText = Child(pepe.gameObject, "name").AddComponent<Text>();
        pepe.pepeNameTextTop = Child(pepe.gameObject, "nametop").AddComponent<Text>();
        pepe.effectText = Child(pepe.gameObject, "effect").AddComponent<Text>();
        pepe.coinpriceText = Child(pepe.gameObject, "coinprice").AddComponent<Text>();
        pepe.gempriceText = Child(pepe.gameObject, "gemprice").AddComponent<Text>();
        pepe.buycoin = Child(pepe.gameObject, "buycoin").AddComponent<Button>();
        pepe.buygem = Child(pepe.gameObject, "buygem").AddComponent<Button>();
        pepe.pepeButton = Child(pepe.gameObject, "pepebutton");
        // The Image is added as well because Button.image returns the Image on the same object.
        // Without it, pepeButton's image would be null.
        pepe.pepeButton.AddComponent<Button>();
        pepe.pepeButton.AddComponent<Image>();
        pepe.pepeImage = Child(pepe.gameObject, "pepeimage").AddComponent<Image>();
        pepe.pepeSprites = Enumerable.Range(1, 19).Select(level => new Sprite { name = "pepe" + level }).ToArray();

        promos = Child(shopholder, "promos").AddComponent<PromoHandler>();
        promos.coinhandler = coins;
        promos.PepeHandler = pepe;
        promos.button = Prefab<PromoScript>("Promo", "name", "description", "timesused");
        promos.promos = new[]
        {
            new PromoHandler.Promo { name = "Coin Rain", effect = 1, description = "Coins for watching an ad", image = new Sprite { name = "Coin Rain" } },
            new PromoHandler.Promo { name = "Gem Gift", effect = 2, description = "Gems for watching an ad", image = new Sprite { name = "Gem Gift" } },
            new PromoHandler.Promo { name = "Click Rain", effect = 3, description = "Coins by your clicks for an ad", image = new Sprite { name = "Click Rain" } },
            new PromoHandler.Promo { name = "Follow Us", effect = 7, description = "Follow us for news", image = new Sprite { name = "Follow Us" } }
        };

        // Only the prefab and the data are wired here; extras and randoms get no coin handler.
        extras = Child(shopholder, "extras").AddComponent<ExtraHandler>();
        extras.button = Prefab<ExtraScript>("Extra", "name", "description");
        extras.extras = new[]
        {
            new ExtraHandler.Extra { name = "Party Hat", description = "A hat for the shibe", image = new Sprite { name = "Party Hat" } },
            new ExtraHandler.Extra { name = "Sunglasses", description = "Cool shades", image = new Sprite { name = "Sunglasses" } }
        };

        randoms = Child(shopholder, "randoms").AddComponent<RandomHandler>();
        randoms.button = Prefab<RandomScript>("Random", "name", "description");
        randoms.randoms = new[]
        {
            new RandomHandler.Random { name = "Mystery Box", description = "Something random", image = new Sprite { name = "Mystery Box" } },
            new RandomHandler.Random { name = "Lucky Bone", description = "Maybe coins, maybe gems", image = new Sprite { name = "Lucky Bone" } }
        };

        // ONbutton, OFFbutton and creditspanel start under behind; the tests read where
        // ButtonsMaster moves them.
        buttons = Root("buttons").AddComponent<ButtonsMaster>();
        buttons.btnclick = buttons.gameObject.AddComponent<AudioSource>();
        buttons.shopfront = shopfront;
        buttons.shopholder = shopholder;
        buttons.behind = behind;
        buttons.buttonsound = buttonsound;
        buttons.ONbutton = Child(behind, "ON");
        buttons.OFFbutton = Child(behind, "OFF");
        buttons.creditspanel = Child(behind, "credits");
        buttons.creditsoverlay = creditsoverlay;
        buttons.shop = shop.gameObject;
        buttons.upgrade = upgrades.gameObject;
        buttons.promo = promos.gameObject;
        buttons.extra = extras.gameObject;
        buttons.random = randoms.gameObject;

        cheat = Root("cheat").AddComponent<cheatcode>();
        cheat.coinhandler = coins;

        // shibe has no script, so Broadcast skips it; it exists only as the target for the
        // cosmetic script.
        shibe = Root("shibe");
        cosmetic = Root("cosmetic").AddComponent<cosmeticscript>();
        cosmetic.shibe = shibe;

        // The Text sits on the same object as the script, so Show prints this object's name
        // together with its "+1" text.
        clicktext = Root("clicktext").AddComponent<clicktext>();
        clicktext.clicktext1 = clicktext.gameObject.AddComponent<Text>();
        clicktext.clicktext1.text = "+1";
        clicktext.clicktext1.color = new Color(1, 1, 1, 1);
        clicktext.pace = 0.5f;
        clicktext.fadepace = 0.05f;

        // TouchStuff gets no references; it is created only so that it receives Start and Update.
        Root("touch").AddComponent<TouchStuff>();
    }

    /// <summary>
    /// Registers the object as a root so that it is walked; use Child for anything that should hang
    /// under another object.
    /// </summary>
    GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        roots.Add(root);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // Child is not added to roots; it is reached only through its parent's transform.
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// A button prefab: a Button with the script, a child Text for each named field and a child
    /// Image for icon.
    /// </summary>
    static GameObject Prefab<T>(string name, params string[] texts) where T : MonoBehaviour, new()
    {
        GameObject prefab = new GameObject(name);
        Button button = prefab.AddComponent<Button>();
        T script = prefab.AddComponent<T>();
        foreach (string field in texts)
        {
            // GetField without flags finds only public fields. If a name is missing, it returns
            // null and SetValue throws a NullReferenceException.
            typeof(T).GetField(field).SetValue(script, Child(prefab, field).AddComponent<Text>());
        }
        // Every script type passed to Prefab must also have public icon and thisButton fields.
        typeof(T).GetField("icon").SetValue(script, Child(prefab, "icon").AddComponent<Image>());
        typeof(T).GetField("thisButton").SetValue(script, button);
        return prefab;
    }

    static ShopHandler.Item Item(string name, double cost, double gain, string gaintype)
    {
        // coststart keeps the starting price next to cost.
        return new ShopHandler.Item { name = name, image = new Sprite { name = name }, cost = cost, coststart = cost, gain = gain, gaintype = gaintype };
    }

    static UpgradeHandler.Upgrade Upgrade(string name, double cost, string gaintype, string description)
    {
        return new UpgradeHandler.Upgrade { name = name, image = new Sprite { name = name }, cost = cost, coststart = cost, gaintype = gaintype, description = description };
    }

    /// <summary>
    /// Pre-order depth-first: each object comes before its children, and children follow in
    /// transform order. The iteration is lazy and follows the live hierarchy.
    /// </summary>
    static IEnumerable<GameObject> Walk(GameObject gameObject)
    {
        yield return gameObject;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            foreach (GameObject descendant in Walk(gameObject.transform.GetChild(i).gameObject))
            {
                yield return descendant;
            }
        }
    }

    public GameObject Find(string name)
    {
        // Names repeat, for example name or icon on every built button, so this returns only the
        // first match in walk order, or null.
        return roots.SelectMany(Walk).FirstOrDefault(gameObject => gameObject.name == name);
    }

    /// <summary>
    /// Sends the message to every object in the scene that has a script, as Unity calls Start and
    /// Update.
    /// </summary>
    void Broadcast(string message)
    {
        // ToList takes a snapshot first, because scripts reparent objects while handling Start or
        // Update and the lazy walk would otherwise see a changing tree.
        foreach (GameObject gameObject in roots.SelectMany(Walk).ToList())
        {
            // Objects that hold only Transform, Text, Button or Image are skipped. This keeps
            // SendMessage from logging "has no receiver" for them; a scripted object without the
            // method still logs.
            if (gameObject.GetComponent<MonoBehaviour>() != null)
            {
                gameObject.SendMessage(message);
            }
        }
    }

    public void Start()
    {
        Broadcast("Start");
    }

    public void Frame()
    {
        Broadcast("Update");
    }

    /// <summary>
    /// Calls a method on the named object as a scene button does; false when there is no such object.
    /// </summary>
    public bool Press(string name, string method, object value = null)
    {
        GameObject target = Find(name);
        // A null value lets SendMessage fall back to the method parameter's default. A missing
        // method only logs, so the result reports only whether the object exists.
        target?.SendMessage(method, value);
        return target != null;
    }

    /// <summary>
    /// Clicks the index-th button that the named handler built, only when it is interactable.
    /// </summary>
    public bool Click(string name, int index)
    {
        // Any other name gives null and so false; an index past the end of the array throws.
        GameObject[] built = name == "shop" ? shop.buttonItems : name == "upgrades" ? upgrades.buttonUpgrades : name == "promos" ? promos.buttonPromos : null;
        Button button = built?[index].GetComponent<Button>();
        // A non-interactable button is not clicked, so its listeners do not run and the result is
        // false.
        if (button == null || !button.interactable) return false;
        button.onClick.Invoke();
        return true;
    }

    public string Show(GameObject gameObject)
    {
        StringBuilder output = new StringBuilder();
        // Passing null prints every root; otherwise only the given subtree is printed.
        foreach (GameObject root in gameObject == null ? roots : new List<GameObject> { gameObject })
        {
            Show(root, 0, output);
        }
        // Invariant culture with "0.##" prints at most two decimals, with a point as the
        // separator. For example, cperclick 4.16 prints as 4.16 and 1.0 prints as 1.
        output.Append(string.Format(CultureInfo.InvariantCulture, "coins {0:0.##} gems {1} cps {2:0.##} cperclick {3:0.##}", coins.totalcoins, coins.gemnumber, coins.cps, coins.cperclick));
        return output.ToString();
    }

    static void Show(GameObject gameObject, int depth, StringBuilder output)
    {
        // Each level indents by two spaces, so a text child of the notification panel prints as
        // four spaces, then content and its quoted text.
        output.Append(new string(' ', 2 * depth)).Append(gameObject.name);
        Text text = gameObject.GetComponent<Text>();
        if (text != null) output.Append(" \"").Append(text.text).Append('"');
        Button button = gameObject.GetComponent<Button>();
        if (button != null) output.Append(button.interactable ? " [on]" : " [off]");
        output.AppendLine();
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            Show(gameObject.transform.GetChild(i).gameObject, depth + 1, output);
        }
    }
}
