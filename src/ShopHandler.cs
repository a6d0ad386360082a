/*
 * Runs the shop of buyable items. Start spawns one button per shopitems entry, shows its price,
 * owned count and gain, and wires the click to Purchase. Purchase takes coins from the shared
 * coinhandler, raises the item's count and price, saves both, and refreshes every button through
 * UpdateItem. Update enables or disables buttons each frame by comparing prices with the current
 * coins, and countitems totals owned items for other handlers and reports item-count achievements.
 * buttonItems holds the buttons in the same order as shopitems, and every loop relies on that
 * index pairing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopHandler : MonoBehaviour {
    public coinhandler coinhandler;
    public GameObject[] buttonItems;
    private int counter;
    public AudioSource buy;

    [System.Serializable]
    public class Item
        {
        public string name;
        public Sprite image;
        public double cost;
        public double coststart;
        public double gain;
        public int count;
        public string gaintype;
        }

    public Item[] shopitems;

    public GameObject button;

    // Use this for initialization
    void Start()
        {

        buttonItems = new GameObject[shopitems.Length];
        counter = 0;
        foreach (Item thisItem in shopitems)
            {

            GameObject newButton = Instantiate(button);
            buttonItems[counter] = newButton;
            ItemScript tempScript = newButton.GetComponent<ItemScript>();

            newButton.transform.SetParent(transform);
            tempScript.name.text = thisItem.name;
            tempScript.price.text = coinhandler.KMBMaker(thisItem.cost);
            tempScript.count.text = thisItem.count.ToString();
            tempScript.gain.text = "+" + coinhandler.KMBMaker(thisItem.gain) + "/" + thisItem.gaintype;
            tempScript.icon.sprite = thisItem.image;
            tempScript.thisButton.transform.localScale = new Vector3(1, 1, 1);
            // Item is a class, so the lambda holds a reference to the array element itself, and
            // the changes Purchase makes to count and cost show up in shopitems and in later
            // labels.
            Item valueInThisClosure = thisItem;
            tempScript.thisButton.onClick.AddListener(() =>
            {
                Purchase(valueInThisClosure);
            });

            counter++;
            }

        }
    public void UpdateItem()
        {
        counter = 0;
        foreach (Item thisItem in shopitems)
            {

            ItemScript tempScript = buttonItems[counter].GetComponent<ItemScript>();

            tempScript.name.text = thisItem.name;
            tempScript.price.text = coinhandler.KMBMaker(thisItem.cost);
            tempScript.count.text = thisItem.count.ToString();
            tempScript.gain.text = "+" + coinhandler.KMBMaker(thisItem.gain) + "/" + thisItem.gaintype;
            tempScript.icon.sprite = thisItem.image;

            counter++;
            }
        }

    private void Purchase(Item bought)
        {

        // Equal coins are enough: with 50 coins an item costing 50 is bought and leaves 0.
        if (coinhandler.totalcoins >= bought.cost)
            {
            buy.Play();
            coinhandler.totalcoins -= bought.cost;
            bought.count++;

            // Price grows 1.8 times per purchase and is rounded down: 100 becomes 180, then 324,
            // and 11 becomes 19.
            bought.cost = System.Math.Floor(bought.cost * 1.8);

            UpdateItem();
            // Saved keys are built from the item name plus a suffix, so items that share a name
            // would share saved entries.
            PlayerPrefs.SetInt(bought.name + "Count", bought.count);
            coinhandler.SetDouble(bought.name + "Cost", bought.cost);

            coinhandler.CheckCoinUpgrades();
            coinhandler.analytics_eventitembought(bought.name, bought.count);

            coinhandler.loadad = coinhandler.check_ifshouldshowad("purchase");


            // The achievement flag is set inside the ReportProgress callback whatever value
            // success has. Once the flag is set, the check on ach_1 stops the report from being
            // sent again.
            if (bought.name == "Zapiekanka" && coinhandler.ach_1 == 0)
                {

                Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) => {

                    coinhandler.ach_1 = 1;

                });
                }
            if (bought.name == "Ice Cream" && coinhandler.ach_6 == 0
                && bought.count >= 15)
                {
                Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) => {

                    coinhandler.ach_6 = 1;

                });
                }

            }


        }



    // Update is called once per frame
    void Update()
        {
        counter = 0;
        foreach (Item thisItem in shopitems)
            {

            // A button is clickable only when coins reach its current price. This runs every
            // frame, so it follows coin changes from any source.
            if (thisItem.cost > coinhandler.totalcoins)
                {
                buttonItems[counter].GetComponent<Button>().interactable = false;
                }
            else
                {
                buttonItems[counter].GetComponent<Button>().interactable = true;
                }

            counter++;
            }

        }

    public int countitems()
        {
        int total = 0;

        foreach (ShopHandler.Item element in shopitems)
            {
            total = total + element.count;
            }

        // Both thresholds are checked on every call. For example, counts of 60 and 45 give 105,
        // which passes the first check but not the 200 one.
        if (total >= 100 && coinhandler.ach_3 == 0)
            {

            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) => {

                coinhandler.ach_3 = 1;

            });
            }
        if (total >= 200 && coinhandler.ach_4 == 0)
            {

            Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) => {

                coinhandler.ach_4 = 1;

            });
            }



        return total;
        }


    }
