using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI references for one promo button. PromoHandler fills name, description, icon and timesused,
/// and wires thisButton.
/// </summary>
public class PromoScript : MonoBehaviour
{
    public Image icon;
    public Text name;
    public Text effect;
    public Text bonus;
    public Text timesused;
    public Text lasttimesused;
    public Text description;
    public Button thisButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
