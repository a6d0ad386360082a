using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the rotation of shibe every frame so this object turns with it.
/// </summary>
public class cosmeticscript : MonoBehaviour
{
    public GameObject shibe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only rotation is copied; position and scale stay independent.
        gameObject.transform.rotation = shibe.transform.rotation;
    }
}
