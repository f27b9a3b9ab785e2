using UnityEngine;
/// <summary>
/// Stands in for the in-app store, a billing service outside this project: it sells nothing. Close
/// hides the panel, fades the backdrop out and gives raycasts back to the HUD.
/// </summary>
public class PnShop : MonoBehaviour {
    public GameObject pnFade;

    public void Close()
    {
        gameObject.SetActive(false);
        pnFade.GetComponent<Animator>().Play("Out");
        DelegateManager.canvasRaycaster(true);
    }
}
