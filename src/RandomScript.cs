using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references a random-bonus button prefab exposes; RandomHandler fills name,
/// description and icon.
/// </summary>
public class RandomScript : MonoBehaviour {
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
