using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI references for one item button; it has no behaviour of its own.
/// </summary>
public class ItemScript : MonoBehaviour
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
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
