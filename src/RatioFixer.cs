/*
 * Stretches this object vertically by the screen's height-to-width ratio against a 1280x720
 * layout, capped at 1.34. For example, 1920x1080 gives 1.0 and 1024x768 about 1.33.
 */
using UnityEngine;

public class RatioFixer : MonoBehaviour {
    public int workWidth = 1280;
    public int workHeight = 720;

    // Use this for initialization
    void Start () {
        float fixHeight = (float)Screen.height / Screen.width;

        float currentWidth = fixHeight * workWidth;

        float newYScale = currentWidth / workHeight;

        if (newYScale > 1.34)
        {
            newYScale = 1.34f;
        }

        this.transform.localScale = new Vector3(1f, newYScale, 1f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
