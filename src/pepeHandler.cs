/*
 * Manages a levelled pepe collection: the player buys the next level with coins or gems, browses
 * any owned level, and the panel shows the selected level's name, rarity, effect label, sprite and
 * buy prices. pepeLevel is the highest owned level and selectedPepeLevel is the one shown, kept
 * within 1 to pepeLevel by switchPepe. Both are loaded from PlayerPrefs in Start and written back
 * every frame in Update. Buying raises pepeLevel, selects it, deducts the cost from Coinhandler
 * and recomputes the coin price. PromoHandler reads selectedPepeLevel for its gem bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class pepeHandler : MonoBehaviour
{
    /// <summary>
    /// Highest level owned, and the upper bound for selectedPepeLevel.
    /// </summary>
    public int pepeLevel = 1;
    public int selectedPepeLevel = 1;
    public int maxLevel;
    /// <summary>
    /// The inspector value becomes startingLevelCoinPrice in Start and is then replaced by the
    /// price for the loaded level.
    /// </summary>
    public double nextPepeLevelCoinPrice = 100;
    public double startingLevelCoinPrice;

    public string pepeRarity;
    public string pepeName;
    public Text levelText;
    public Text rarityText;
    public Text pepeNameText;
    public Text effectText;
    public Text numberText;
    public string effectString;

    public Text gempriceText;
    public Text coinpriceText;
    public Text rarityTextTop;
    public Text pepeNameTextTop;
    public Button buycoin;
    public Button buygem;

    public coinhandler Coinhandler;
    public Sprite[] pepeSprites;
    public Sprite pepeCurrentSprite;

    public Texture2D[] mSprites;
    private Texture2D currentSprite;

    public GameObject pepeButton;
    public GameObject pepeManagerImage;

    public Image pepeImage;

    void Start()
    {
        // Must run before updateCoinPrice overwrites nextPepeLevelCoinPrice; otherwise the base
        // would already include the growth formula.
        startingLevelCoinPrice = nextPepeLevelCoinPrice;

        if(PlayerPrefs.HasKey("pepeLvl")){
            pepeLevel = PlayerPrefs.GetInt("pepeLvl");
        }
        
        if(PlayerPrefs.HasKey("pepeSelected")){
            selectedPepeLevel = PlayerPrefs.GetInt("pepeSelected");
        }
        // Runs after pepeLvl is loaded, so the price matches the saved level rather than level 1.
        updateCoinPrice();
    }

    void Update()
    {
        updatePanel();
        Debug.Log(nextPepeLevelCoinPrice);

        // Saves both levels every frame, so any change persists without a separate save step.
        PlayerPrefs.SetInt("pepeLvl", pepeLevel);
        PlayerPrefs.SetInt("pepeSelected", selectedPepeLevel);

    }
    /// <summary>
    /// Wraps around: going right past pepeLevel returns to 1, and going left below 1 jumps to
    /// pepeLevel. Example with pepeLevel 3: pressing right at 3 gives 1, and pressing left at 1
    /// gives 3.
    /// </summary>
    public void switchPepe(bool right = true)
    {
        if(right)
        {
            selectedPepeLevel++;
            if(selectedPepeLevel > pepeLevel)
            {
                selectedPepeLevel = 1;
            }
        }
        else 
        {
            selectedPepeLevel--;
            if(selectedPepeLevel < 1)
            {
                selectedPepeLevel = pepeLevel;
            }
        }
    }

    public void updatePanel()
    {
        numberText.text = selectedPepeLevel.ToString() + "/" + pepeLevel.ToString();
        // Prefixes a single 0, so level 7 shows 07 and level 12 shows 012.
        levelText.text = "0" + selectedPepeLevel.ToString();

        rarityText.text = SelectedPepeRarityString() + " PEPE";
        rarityTextTop.text = SelectedPepeRarityString() + " PEPE";

        // The coin button is enabled only when totalcoins is strictly greater than
        // nextPepeLevelCoinPrice.
        if(Coinhandler.totalcoins <= nextPepeLevelCoinPrice)
        {
            buycoin.interactable = false;
        }
        else 
        {
            buycoin.interactable = true;
        }

        // The gem cost is pepeLevel + 3; at level 2 the button enables only with more than 5 gems.
        if(Coinhandler.gemnumber <= pepeLevel+3)
        {
            buygem.interactable = false;
        }
        else
        {
            buygem.interactable = true;
        }
        // Checked after both enable decisions so that reaching maxLevel overrides them.
        if(pepeLevel >= maxLevel)
        {
            buycoin.interactable = false;
            buygem.interactable = false;
            coinpriceText.text = "MAX LVL";
            gempriceText.text = "MAX LVL";
        }
        else
        {
            coinpriceText.text = coinhandler.KMBMaker(nextPepeLevelCoinPrice);
            gempriceText.text = (pepeLevel+3).ToString();
        }
        pepeNameText.text = SwitchPepeName(selectedPepeLevel);
        pepeNameTextTop.text = SwitchPepeName(selectedPepeLevel);
        effectText.text = SwitchEffectString(selectedPepeLevel);
        // pepeImageChange indexes pepeSprites by selectedPepeLevel - 1, so the array needs an
        // entry for every reachable level.
        pepeImageChange();
    }

    public string SelectedPepeRarityString()
    {
        // Levels 1 to 10 share a rarity in pairs and levels 11 to 19 each get their own. Any other
        // value, including 20 and above or anything below 1, gives IMMORTAL.
        switch(selectedPepeLevel)
        {
            case 1: case 2:
                
                pepeRarity = "COMMON";
            break;

            case 3: case 4:
                pepeRarity = "UNCOMMON";
            break;

            case 5: case 6:
                pepeRarity = "RARE";
            break;

            case 7: case 8:
                pepeRarity = "VERY RARE";
            break;

            case 9: case 10:
                pepeRarity = "MYTHICAL";
            break;

            case 11:
                pepeRarity = "ULTRA RARE";
            break;

            case 12:
                pepeRarity = "ANCIENT";
            break;

            case 13:
                pepeRarity = "EXTREME RARE";
            break;

            case 14:
                pepeRarity = "EPIC";
            break;

            case 15:
                pepeRarity = "LEGENDARY";
            break;

            case 16:
                pepeRarity = "SUPERB";
            break;

            case 17:
                pepeRarity = "EXQUISITE";
            break;

            case 18:
                pepeRarity = "SUPERIOR";
            break;

            case 19:
                pepeRarity = "EXALTED";
            break;

            default:
                pepeRarity = "IMMORTAL";
            break;
        }

        return pepeRarity;
    }

    public string SwitchPepeName(int level)
    {
        // Any level outside 1 to 19 falls to the default, which is the same name as level 16.
        switch(level)
        {
            case 1:
                pepeName = "SMUG FROG PEPE";
            break;

            case 2:
                pepeName = "PUMPKIN PEPE";
            break;

            case 3:
                pepeName = "SILVER PEPE";
            break;

            case 4:
                pepeName = "GOLDEN PEPE";
            break;

            case 5:
                pepeName = "BACON PEPE";
            break;

            case 6:
                pepeName = "ALBINO PEPE";
            break;

            case 7:
                pepeName = "CRYSTAL PEPE";
            break;

            case 8:
                pepeName = "FIRE PEPE";
            break;

            case 9:
                pepeName = "DIAMOND PEPE";
            break;

            case 10:
                pepeName = "KRYPTONITE PEPE";
            break;

            case 11:
                pepeName = "ATOM PEPE";
            break;

            case 12:
                pepeName = "ANCIENT PEPE";
            break;

            case 13:
                pepeName = "HOLO PEPE";
            break;

            case 14:
                pepeName = "PIZZA PEPE";
            break;

            case 15:
                pepeName = "TRITIUM PEPE";
            break;

            case 16:
                pepeName = "SPECTRAL PEPE";
            break;

            case 17:
                pepeName = "GHOST PEPE";
            break;

            case 18:
                pepeName = "BOSS PEPE";
            break;

            case 19:
                pepeName = "GALACTIC PEPE";
            break;

            default:
                pepeName = "SPECTRAL PEPE";
            break;
        }
        return pepeName;
    }

    public void buyNextLevelCoins()
    {
        // The price is checked and deducted before updateCoinPrice raises it for the new level.
        if(Coinhandler.totalcoins >= nextPepeLevelCoinPrice)
        {
            pepeLevel++;
            Coinhandler.totalcoins = Coinhandler.totalcoins - nextPepeLevelCoinPrice;
            selectedPepeLevel = pepeLevel;
            updateCoinPrice();
            updatePanel();
        }
    }

    /// <summary>
    /// These are text labels only; the labels for levels 3 and 8 match the gem bonus that
    /// PromoHandler applies to ad rewards.
    /// </summary>
    public string SwitchEffectString(int level)
    {
        switch(level)
        {
            case 1:
                effectString = "+2 CPC";
            break;

            case 2:
                effectString = "+10 CPC";
            break;

            case 3:
                effectString = "+1 GEM FOR AD";
            break;

            case 4:
                effectString = "+15% TO CPC";
            break;

            case 5:
                effectString = "+15% TO CPS";
            break;

            case 6:
                effectString = "+25% TO CPC";
            break;

            
            case 7:
                effectString = "+25% TO CPS";
            break;

            case 8:
                effectString = "+2 GEM FOR AD";
            break;

            case 9:
                effectString = "+35% TO CPC";
            break;

            case 10:
                effectString = "+35% TO CPS";
            break;

            case 11:
                effectString = "+50% CPC";
            break;

            case 12:
                effectString = "+50% CPS";
            break;

            case 13:
                effectString = "+75% CPC";
            break;

            case 14:
                effectString = "+75% CPS";
            break;

            case 15:
                effectString = "+100% CPC";
            break;

            case 16:
                effectString = "+100% CPS";
            break;

            case 17:
                effectString = "+150% CPC";
            break;

            case 18:
                effectString = "+150% CPS";
            break;

            case 19:
                effectString = "+200% CPC";
            break;

            default:
                effectString = "+200% CPS";
            break;
        }
        return effectString;
    }
    public void updateCoinPrice()
    {
        // The base grows by a factor of 2.1 per owned level, and then the whole price is raised to
        // the power 1.3. Example with base 100: level 1 gives 100^1.3 ≈ 398, and level 2 gives
        // 210^1.3 ≈ 1044. The math runs in float, so very high levels lose precision and can reach
        // infinity.
        double price = startingLevelCoinPrice * Mathf.Pow(2.1f, pepeLevel-1);
        price = Mathf.Pow((float) price, 1.3f);
        nextPepeLevelCoinPrice = price;
    }
    public void buyNextLevelGems()
    {
        // The cost equals the old pepeLevel + 3, because after the increment, subtracting
        // pepeLevel + 2 removes the same amount. Example: at level 2 it needs 5 gems; the level
        // becomes 3 and 3 + 2 = 5 gems are taken.
        if(Coinhandler.gemnumber >= pepeLevel+3)
        {
            pepeLevel++;
            selectedPepeLevel = pepeLevel;
            Coinhandler.gemnumber = Coinhandler.gemnumber - pepeLevel - 2;
            updateCoinPrice();
            updatePanel();
        }
    }

    public void PepeShot()
    {
        // Saves a capture of the screen to a file named Screenshot.png.
        Application.CaptureScreenshot("Screenshot.png"); 
    }

    public void pepeImageChange()
    {
        // The same sprite goes to pepeImage and to the overrideSprite of pepeButton's image, so
        // both show the selected pepe.
        pepeCurrentSprite = pepeSprites[selectedPepeLevel-1];
        pepeImage.sprite = pepeCurrentSprite;
        //pepe image is the main image that shows the current selected pepe
        pepeButton.GetComponent<Button>().image.overrideSprite = pepeCurrentSprite;
    }

}
