using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame only resets FingerCount to zero; the other fields are not read here.
/// </summary>
public class TouchStuff : MonoBehaviour {

    public int maxFinger = 2;
    private int i;
    int FingerCount;
    public Text score;
    public GameObject coin;
    Vector3 worldposition;
    // Use this for initialization
    void Start()
        {


        }

    // Update is called once per frame
    void Update()
        {

        FingerCount = 0;
        }
    }
