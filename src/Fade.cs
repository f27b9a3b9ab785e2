/*
 * Deactivates its own GameObject when TriggerFade is called.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	public void TriggerFade () 
    {
        gameObject.SetActive(false);
	}
}
