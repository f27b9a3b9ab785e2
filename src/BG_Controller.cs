using UnityEngine;

/*
 * Simple BG_Controller. Just pick a random Sprite from array. 
 * 
 */
public class BG_Controller : MonoBehaviour {

    public Sprite[]	bg;	// References to all Sprites available

	void Awake () 
	{
        // Only indices 0 to 3 are used, so bg needs at least four sprites.
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = bg[Random.Range(0, 4)];
	}
}
