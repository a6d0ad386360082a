/*
 * Builds one UI button per entry in the inspector-filled randoms array and fills each button's
 * RandomScript with the entry's name, description and icon. The spawned buttons go into
 * buttonRandoms in the same order as randoms, so UpdateItem can later refresh them by index. No
 * click handler or purchase logic is attached to these buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class RandomHandler : MonoBehaviour {
    public coinhandler coinhandler;
    public GameObject[] buttonRandoms;
    private int counter;
    public AudioSource buy;
    public Random[] randoms;
    public GameObject button;

    [System.Serializable]
    public class Random
        {
        public string name;
        public Sprite image;
        public double bonus;
        public string description;
        public int effect;
        public int timesused;
        public string lasttimeused;
        }

    // Use this for initialization
    void Start()
        {

        buttonRandoms = new GameObject[randoms.Length];
        Debug.Log("Randoms length" + randoms.Length);
        counter = 0;
        foreach (Random thisItem in randoms)
            {

            GameObject newButton = Instantiate(button);
            buttonRandoms[counter] = newButton;
            RandomScript tempScript = newButton.GetComponent<RandomScript>();

            // SetParent keeps world position by default, which can leave the local scale altered,
            // so the button's scale is set back to one below.
            newButton.transform.SetParent(transform);
            tempScript.name.text = thisItem.name;
            tempScript.description.text = thisItem.description;
            tempScript.icon.sprite = thisItem.image;
            float offset = 25;

            transform.localPosition = new Vector3(0, offset, 0);
            tempScript.thisButton.transform.localScale = new Vector3(1, 1, 1);



            counter++;
            }

        }

    /// <summary>
    /// Needs Start to have filled buttonRandoms, and counter walks randoms and buttonRandoms
    /// together, so randoms must not change length after Start. Only the name and icon are
    /// refreshed, not the description.
    /// </summary>
    public void UpdateItem()
        {
        counter = 0;
        foreach (Random thisItem in randoms)
            {

            RandomScript tempScript = buttonRandoms[counter].GetComponent<RandomScript>();

            tempScript.name.text = thisItem.name;

            tempScript.icon.sprite = thisItem.image;

            counter++;
            }
        }

    }
