using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI references for one extra button. ExtraHandler fills name, description and icon.
/// </summary>
public class ExtraScript : MonoBehaviour
{
    public Image icon;
    public Text name;
    public Text price;
    public Text gain;
    public Text count;
    public Text gaintype;
    public Button thisButton;
    public Text cost;
    public Text coststart;
    public Text description;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
