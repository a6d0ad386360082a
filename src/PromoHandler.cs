/*
 * Lists ad-based promos as buttons and turns a watched ad into a reward notification through
 * shared fields on coinhandler. Start creates one button per promo, and a click calls Use. Use
 * records the promo's effect, sets coinhandler.showPromoAd and disables the buttons. Once
 * coinhandler.PromoAdShown becomes true, the next Update fills in the pending reward fields and
 * the notification text, calls notificationShow and clears the flag. Every frame, Update also sets
 * all buttons interactable from coinhandler.promoButOn.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoHandler : MonoBehaviour
{
    [System.Serializable]
    public class Promo
    {
        public string name;
        public Sprite image;
        public double bonus;
        public string description;
        public int effect;
        public int timesused;
        public string lasttimeused;
    }

    public coinhandler coinhandler;
    public pepeHandler PepeHandler;

    public GameObject[] buttonPromos;

    int counter;

    /// <summary>
    /// Effect code of the last promo pressed: 1 gives coins scaled by cps, 2 gives gems and 3 gives
    /// coins scaled by cperclick. Update reads it when the ad is reported shown.
    /// </summary>
    public int waitingEffect;
    public int waiting;
    public AudioSource buy;
    public Promo[] promos;
    public GameObject button;
    // Start is called before the first frame update
    void Start()
    { 
        buttonPromos = new GameObject[promos.Length];
        Debug.Log("Promos length" + promos.Length);
        counter = 0;
        foreach (Promo eachpromo in promos)
        {
            GameObject newButton = Instantiate(button); 
            buttonPromos[counter] = newButton;
            PromoScript buttonScript = newButton.GetComponent<PromoScript>();

            newButton.transform.SetParent(gameObject.transform);

           
           buttonScript.name.text = eachpromo.name;
           buttonScript.description.text = eachpromo.description;
           buttonScript.icon.sprite = eachpromo.image;
           buttonScript.timesused.text = "Used " + eachpromo.timesused.ToString() + " times";

           float offset = 25;

           // Sets this handler's own localPosition, not the new button's, to y = 25; every pass
           // writes the same value.
           transform.localPosition = new Vector3(0f, offset, 0f);

           buttonScript.thisButton.transform.localScale = new Vector3(1,1,1);
           // Copies the loop variable so that each listener closure captures its own promo.
           Promo thisItem = eachpromo;

            buttonScript.thisButton.onClick.AddListener(() =>
            {
                Use(thisItem);
            });


            counter++;
        }
        // Clears any pending ad request at startup, before any promo button can be pressed.
        this.coinhandler.showPromoAd = false;


    }
    public void UpdateItem()
    {
        counter = 0;
        foreach(Promo eachitem in promos)
        {
            PromoScript buttonScript = buttonPromos[counter].GetComponent<PromoScript>();
            buttonScript.name.text = eachitem.name;
            buttonScript.icon.sprite =  eachitem.image;
            counter++;
        }
    }
    private void Use(Promo usedpromo)
    {
        // Effect 7 does nothing here: no ad is requested and the buttons keep their state.
        if (usedpromo.effect != 7)
        {
            waiting = 1;
            waitingEffect = usedpromo.effect;
            this.coinhandler.showPromoAd = true;
            // This lasts only until the next Update, which sets interactable again from
            // promoButOn.
            TurnOffButtons();
        }
    }
    public void TurnOffButtons()
    {
        counter = 0;
        foreach(Promo eachitem in promos)
        {
            buttonPromos[counter].GetComponent<Button>().interactable = false;
            counter++;
        }
    }
    public void TurnOnButtons()
    {
        counter = 0;
        foreach(Promo eachitem in promos)
        {
            buttonPromos[counter].GetComponent<Button>().interactable = true;
            counter++;
        }
    }
    // reward calculation functions
    int CalculateCoinsReward()
    {
       // Unity's int Random.Range excludes its max. Example: cps 5 gives Range(5, 5000), so the
       // reward falls between 1005 and 5999. Any cps below 1 casts to 0, and Range(0, 0) returns
       // 0, which leaves a reward of exactly 1000.
       return 1000 + Random.Range((int)(coinhandler.cps), (int)(1000 * coinhandler.cps));
    }
    int CalculateCoinsRewardClicks()
    {
       // Same formula, driven by coins per click instead of coins per second.
       return 1000 + Random.Range((int)(coinhandler.cperclick), (int)(1000 * coinhandler.cperclick));
    }

    void Update()
    {
        counter = 0; 
        // Rewrites interactable on every button each frame, so promoButOn decides the final state,
        // overriding TurnOffButtons and TurnOnButtons.
        if(!this.coinhandler.promoButOn)
        {
            foreach(Promo eachitem in promos)
            {
                buttonPromos[counter].GetComponent<Button>().interactable = false;
                counter++;
            }
        }
        if(this.coinhandler.promoButOn)
        {
            foreach(Promo eachitem in promos)
            {
                buttonPromos[counter].GetComponent<Button>().interactable = true;
                counter++;
            }
        }
        
        // The flag is cleared at the end of this block, so each shown ad produces one
        // notification.
        if(this.coinhandler.PromoAdShown)
        {
            if(waitingEffect == 1)
            {
                this.coinhandler.NOTtitle = "Reward!";
                this.coinhandler.notificationType = 1;
                this.coinhandler.waitingRewardType = 1;
                this.coinhandler.waitingRewardValue = CalculateCoinsReward();
                this.coinhandler.waitingReward = true;
                this.coinhandler.NOTcontent = "You have been rewarded with " + coinhandler.KMBMaker(this.coinhandler.waitingRewardValue) + " coins for watching an ad! Come back later to claim more prizes!";
            }
            if(waitingEffect == 2)
            {
                this.coinhandler.NOTtitle = "Reward!";
                this.coinhandler.notificationType = 2;
                this.coinhandler.waitingRewardType = 2;
                this.coinhandler.waitingRewardValue = 2;
                // Selected pepe levels 3 and 8 add 1 and 2 gems, giving 3 or 4 instead of 2; every
                // other level keeps 2.
                if (PepeHandler.selectedPepeLevel == 3)
                {
                    this.coinhandler.waitingRewardValue = this.coinhandler.waitingRewardValue + 1;
                } 
                else if (PepeHandler.selectedPepeLevel == 8)
                {
                    this.coinhandler.waitingRewardValue = this.coinhandler.waitingRewardValue + 2;
                }
                this.coinhandler.waitingReward = true;
                this.coinhandler.NOTcontent = "You have been rewarded with " + this.coinhandler.waitingRewardValue.ToString() + " gems for watching an ad! Come back later to claim more prizes!";
            }
            if(waitingEffect == 3)
            {
                this.coinhandler.NOTtitle = "Reward!";
                this.coinhandler.notificationType = 3;
                this.coinhandler.waitingRewardType = 1;
                this.coinhandler.waitingRewardValue =  CalculateCoinsRewardClicks();
               
                this.coinhandler.waitingReward = true;
                this.coinhandler.NOTcontent = "You have been rewarded with " + this.coinhandler.waitingRewardValue+ " coins for watching an ad! Come back later to claim more prizes!";
            }
            // notificationShow reads the fields set above, so they must be filled before this
            // call. It also runs when waitingEffect is none of 1 to 3, using whatever values the
            // fields already hold.
            this.coinhandler.notificationShow();
            this.coinhandler.PromoAdShown = false;
        }
    }  
}
