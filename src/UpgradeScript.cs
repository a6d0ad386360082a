using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references an upgrade button prefab exposes; UpgradeHandler writes to them.
/// </summary>
public class UpgradeScript : MonoBehaviour {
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
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
