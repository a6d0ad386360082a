/*
 * Drives the menu buttons of a Unity scene by moving UI objects between parents rather than
 * enabling or disabling them. The sound toggle pauses or resumes the global AudioListener and
 * saves the choice under the PlayerPrefs key "Sound". It shows the matching button by placing
 * either ONbutton or OFFbutton under buttonsound and moving the other under behind. The five
 * panels (shop, upgrade, random, extra, promo) share one pattern: opening a panel puts it under
 * shopfront and the rest under shopholder, and closing puts all five under shopholder. Credits use
 * the same parent swap between creditsoverlay and behind.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsMaster : MonoBehaviour
{
    public Animator shopanim;
    public Animator upgradeanim;
    public Animator promoanim;
    public Animator extraanim;
    public Animator randomanim;
    
    public GameObject shopfront;
    public GameObject ONbutton;
    public GameObject OFFbutton;
    public GameObject behind;
    public GameObject buttonsound;
    public GameObject helpoverlay;
    public GameObject helppanel;
    public bool helpon;
    /// <summary>
    /// Records whether creditspanel currently sits under creditsoverlay; only creditscontrol reads
    /// or writes it.
    /// </summary>
    public bool creditson;

    public GameObject shop;
    public GameObject upgrade;
    public GameObject promo;
    public GameObject extra;
    /// <summary>
    /// Each SHOW flag is flipped only by its own control method, so it records that button's last
    /// press, not which panel is currently under shopfront.
    /// </summary>
    public bool extraSHOW;
    public bool randomSHOW;
    public bool promoSHOW;
    public bool shopSHOW;
    public bool upgradeSHOW;
    public GameObject random;
    public GameObject front;
    public GameObject shopholder;
    public GameObject creditspanel;
    public GameObject creditsoverlay;

    public AudioSource btnclick;
    // Start is called before the first frame update

    void Start()
    {
        // With no saved choice, the buttons follow whatever pause state AudioListener already has,
        // and nothing is written until soundcontrol runs.
        if(!PlayerPrefs.HasKey("Sound"))
        {
            if(AudioListener.pause == false)
            {
                ONbutton.transform.SetParent(buttonsound.transform);
                OFFbutton.transform.SetParent(behind.transform);
            }
            else
            {
                OFFbutton.transform.SetParent(buttonsound.transform);
                ONbutton.transform.SetParent(behind.transform);
            }
        }
        else if(PlayerPrefs.GetInt("Sound") == 1)
        {
            // A saved 1 means sound on; any other saved value, not only 0, falls to the else
            // branch and pauses audio.
            AudioListener.pause = false;
            ONbutton.transform.SetParent(buttonsound.transform);
            OFFbutton.transform.SetParent(behind.transform);
        }
        else 
        {
            AudioListener.pause = true;
            OFFbutton.transform.SetParent(buttonsound.transform);
            ONbutton.transform.SetParent(behind.transform);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void GoToUrl(string site)
    {
        // The string goes to Application.OpenURL as given, with no checking.
        Application.OpenURL(site);
    }
    public void soundcontrol()
    {
        // Flips the global pause and saves the new state as 0 (paused) or 1 (playing), the
        // encoding Start reads back on the next launch.
        if(AudioListener.pause == false)
        {
            AudioListener.pause = true;
            PlayerPrefs.SetInt("Sound", 0);
            OFFbutton.transform.SetParent(buttonsound.transform);
            ONbutton.transform.SetParent(behind.transform);
        }
        else
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("Sound", 1);
            ONbutton.transform.SetParent(buttonsound.transform);
            OFFbutton.transform.SetParent(behind.transform);
        }
    }
    public void creditscontrol()
    {
        // Only the flag picks the branch, so creditson has to stay in step with where creditspanel
        // actually is.
        if (creditson == false) {
            creditspanel.transform.SetParent(creditsoverlay.transform);
            creditson = true;
        } else {
            creditspanel.transform.SetParent(behind.transform);
            creditson = false;
        }
    }
    public void btnclicksound()
    {
        btnclick.Play();
    }
    /// <summary>
    /// Opening also sends every other panel back to shopholder, so only shop is left under
    /// shopfront. Example: after upgradecontrol opens upgrade, pressing shop sets shopSHOW and
    /// moves upgrade under shopholder, but upgradeSHOW stays true, so the next upgradecontrol press
    /// takes its closing branch.
    /// </summary>
    public void shopcontrol()
    {
        if(shopSHOW == false)
        {
            shopSHOW = true;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopfront.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
        else
        {
            // Closing moves all five panels, not just shop, under shopholder.
            shopSHOW = false;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
    }
    /// <summary>
    /// Same open and close pattern as shopcontrol, with upgrade as the panel placed under
    /// shopfront.
    /// </summary>
    public void upgradecontrol()
    {
        if(upgradeSHOW == false)
        {
            upgradeSHOW = true;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopfront.transform);
            random.transform.SetParent(shopholder.transform);
        }
        else
        {
            upgradeSHOW = false;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
    }
    /// <summary>
    /// Same pattern as shopcontrol, with random as the panel placed under shopfront.
    /// </summary>
    public void randomcontrol()
    {
        if(randomSHOW == false)
        {
            randomSHOW = true;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopfront.transform);
        }
        else
        {
            randomSHOW = false;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
    }
    public void extracontrol()
    {
        Debug.Log("clicked");
        // Same pattern as shopcontrol, with extra as the panel placed under shopfront.
        if(extraSHOW == false)
        {
            extraSHOW = true;
            extra.transform.SetParent(shopfront.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
        else
        {
            extraSHOW = false;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
    }
    /// <summary>
    /// Same pattern as shopcontrol, with promo as the panel placed under shopfront.
    /// </summary>
    public void promocontrol()
    {
        if(promoSHOW == false)
        {
            promoSHOW = true;
            extra.transform.SetParent(shopholder.transform);
            promo.transform.SetParent(shopfront.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
        else
        {
            // The closing branch lists the panels in a different order, which has no effect
            // because every panel ends under shopholder.
            promoSHOW = false;
            promo.transform.SetParent(shopholder.transform);
            shop.transform.SetParent(shopholder.transform);
            upgrade.transform.SetParent(shopholder.transform);
            extra.transform.SetParent(shopholder.transform);
            random.transform.SetParent(shopholder.transform);
        }
    }  
}
