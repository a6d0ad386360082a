/*
 * Builds one UI button per entry of the inspector-set extras array and stores each button in
 * buttonExtras at the same index as its entry. Start instantiates the button prefab, parents it
 * under this object and fills in its name, description and icon. UpdateItem later rewrites the
 * name and icon through that shared index, so it needs Start to have run and extras to keep its
 * length.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraHandler : MonoBehaviour
{
    [System.Serializable]
    public class Extra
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
    public GameObject[] buttonExtras;
    int counter;
    public AudioSource buy;
    public Extra[] extras;
    public GameObject button;
    // Start is called before the first frame update
    void Start()
    { 
        // Sized from extras once, so a later change to the length of extras is not reflected here.
        buttonExtras = new GameObject[extras.Length];
        Debug.Log("Extras length" + extras.Length);
        counter = 0;
        foreach (Extra eachextra in extras)
        {
            Debug.Log(counter + " nr Extra");
            GameObject newButton = Instantiate(button); 
            Debug.Log(newButton);
            buttonExtras[counter] = newButton;
            ExtraScript buttonScript = newButton.GetComponent<ExtraScript>();

            newButton.transform.SetParent(gameObject.transform);

            buttonScript.name.text = eachextra.name;
            buttonScript.description.text = eachextra.description;
            buttonScript.icon.sprite = eachextra.image;

            Debug.Log(counter); 
            counter++;
            Debug.Log(counter);
        }
    }
    public void UpdateItem()
    {
        counter = 0;
        foreach(Extra eachitem in extras)
        {
            ExtraScript buttonScript = buttonExtras[counter].GetComponent<ExtraScript>();
            buttonScript.name.text = eachitem.name;
            buttonScript.icon.sprite =  eachitem.image;
            counter++;
        }
    }

}
