/*
 * Runs the upgrades panel in the same pattern as the shop. Start spawns a button per upgrades
 * entry with its name, description, price, level and a gain label, and wires clicks to Purchase.
 * The gain label depends on gaintype, and the item-count types multiply the shop's total owned
 * items by the upgrade's level, so they read ShopHandler.countitems. Purchase spends coins, raises
 * the level, recomputes the price from coststart, saves level and price, refreshes labels through
 * UpdateUpgrade and asks coinhandler to recheck upgrades. Update toggles each button's
 * clickability against the current coins every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UpgradeHandler : MonoBehaviour {
    public ShopHandler shophandler;
    public coinhandler coinhandler;
    public GameObject[] buttonUpgrades;
    private int counter;
    public AudioSource buy;

    [System.Serializable]
    public class Upgrade
        {
        public string name;
        public Sprite image;
        public double cost;
        public double coststart;
        public double gain;
        public int count;
        public string description;
        public string gaintype;

        }

    public Upgrade[] upgrades;

    public GameObject buttonupgrade;

    // Use this for initialization
    void Start()
        {

        buttonUpgrades = new GameObject[upgrades.Length];
        counter = 0;
        foreach (Upgrade thisItem in upgrades)
            {

            GameObject newButton = Instantiate(buttonupgrade);
            buttonUpgrades[counter] = newButton;
            UpgradeScript tempScript = newButton.GetComponent<UpgradeScript>();

            newButton.transform.SetParent(transform);
            tempScript.name.text = thisItem.name;
            tempScript.description.text = thisItem.description;
            tempScript.price.text = coinhandler.KMBMaker(thisItem.cost);
            tempScript.count.text = thisItem.count.ToString();


            // gaintype selects the label text, and a value that matches no case leaves the
            // prefab's gain text as it is. For itemcounts with 105 owned items and level 2, the
            // label reads +210/s, because the product is computed before the strings are joined.
            switch (thisItem.gaintype)
                {

                case "itemcounts":

                    // countitems can report item-count achievements as a side effect, so building
                    // this label may trigger them.
                    tempScript.gain.text = "+" + shophandler.countitems() * thisItem.count + "/s";

                    break;

                case "itemcountc":

                    tempScript.gain.text = "+" + shophandler.countitems() * thisItem.count + "/c";

                    break;

                case "percentc":

                    tempScript.gain.text = "+2%/ to coins/c";

                    break;

                case "percents":

                    tempScript.gain.text = "+2%/ to coin/s";

                    break;
                case "idle5min":
                    tempScript.gain.text = "+5 m/lvl";

                    break;


                case "dailybonus100c":

                    tempScript.gain.text = "100x c/lvl";

                    break;

                case "dailybonus100s":

                    tempScript.gain.text = "100x s/lvl";

                    break;
                case "idlerate1":

                    tempScript.gain.text = "+1% /lvl";

                    break;

                }

            tempScript.icon.sprite = thisItem.image;
            float offset = -37;
            transform.localPosition = new Vector3(0, offset, 0);
            tempScript.thisButton.transform.localScale = new Vector3(1, 1, 1);
            // Upgrade is a class, so the lambda's reference points at the array element, and the
            // changes Purchase makes reach upgrades directly.
            Upgrade valueInThisClosure = thisItem;
            tempScript.thisButton.onClick.AddListener(() =>
            {
                Purchase(valueInThisClosure);
            });

            counter++;



            }

        }

    // Update is called once per frame
    void Update()
        {

        counter = 0;
        foreach (Upgrade thisItem in upgrades)
            {

            // Same rule as the shop: a button is clickable when coins are at least the price. This
            // is checked each frame, in the order that buttonUpgrades shares with upgrades.
            if (thisItem.cost > coinhandler.totalcoins)
                {
                buttonUpgrades[counter].GetComponent<Button>().interactable = false;
                }
            else
                {
                buttonUpgrades[counter].GetComponent<Button>().interactable = true;
                }

            counter++;
            }
        }

    /// <summary>
    /// Refreshes only the price, level and gain label; the name, description and icon stay as Start
    /// set them. It is called after each purchase so that item-count labels pick up the new level.
    /// </summary>
    public void UpdateUpgrade()
        {
        counter = 0;
        foreach (Upgrade thisItem in upgrades)
            {

            UpgradeScript tempScript = buttonUpgrades[counter].GetComponent<UpgradeScript>();

            tempScript.price.text = coinhandler.KMBMaker(thisItem.cost);
            tempScript.count.text = thisItem.count.ToString();

            switch (thisItem.gaintype)
                {

                case "itemcounts":

                    tempScript.gain.text = "+" + shophandler.countitems() * thisItem.count + "/s";

                    break;

                case "itemcountc":

                    tempScript.gain.text = "+" + shophandler.countitems() * thisItem.count + "/c";

                    break;

                case "percentc":

                    tempScript.gain.text = "+2%/ to coins/c";

                    break;

                case "percents":

                    tempScript.gain.text = "+2%/ to coin/s";

                    break;

                case "idle5min":
                    tempScript.gain.text = "+5 m/lvl";

                    break;

                case "dailybonus100c":

                    tempScript.gain.text = "100x c/lvl";

                    break;

                case "dailybonus100s":

                    tempScript.gain.text = "100x s/lvl";

                    break;

                case "idlerate1":

                    tempScript.gain.text = "+1% /lvl";

                    break;

                }

            counter++;
            }
        }

    private void Purchase(Upgrade bought)
        {

        if (coinhandler.totalcoins >= bought.cost)
            {
            buy.Play();
            coinhandler.totalcoins -= bought.cost;
            bought.count++;


            //increasing upgrade cost
            double cost = bought.coststart * System.Math.Pow(2.4, bought.count - 1);
            // The price is coststart times 2.4 to the power of level minus one, then raised to 1.3
            // and not rounded. With coststart 100, level 1 gives 100^1.3, about 398, and level 2
            // gives 240^1.3, about 1242.
            cost = System.Math.Pow(cost, 1.3);
            bought.cost = cost;

            UpdateUpgrade();
            // Saved under the name plus Count or Cost, as shop items are, so an upgrade and an
            // item with the same name would share saved entries.
            PlayerPrefs.SetInt(bought.name + "Count", bought.count);
            coinhandler.SetDouble(bought.name + "Cost", bought.cost);

            coinhandler.CheckCoinUpgrades();
            }


        }

    }
