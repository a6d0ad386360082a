/*
 * Floating text that rises by pace and fades by fadepace every frame; both amounts are per frame,
 * not per second. The first color seen is kept as basecolor so ResetColor can restore full
 * visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class clicktext : MonoBehaviour {

    public float timeToDestroy;
    public float pace;
    public Text clicktext1;
    public Color color;
    bool setbasecolor;
    public Color basecolor;
    float alpha;
    public float fadepace;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(0, pace, 0);
        color = clicktext1.color;
        if(!setbasecolor)
        {
            basecolor = color;
            setbasecolor = true;
        }

        color.a = color.a - fadepace;
        clicktext1.color = color;




    }

    public void ResetColor()
        {
        clicktext1.color = basecolor;
        }

}
