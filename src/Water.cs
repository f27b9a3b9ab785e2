/*
 * Makes a tear fall by adding a Rigidbody2D when triggered, then destroys it after a short wait.
 */
using UnityEngine;
using System.Collections;

public class Water : MonoBehaviour {

    public void TriggerTear()
    {
        gameObject.AddComponent<Rigidbody2D>();
        StartCoroutine(DisableGo());
    }

    IEnumerator DisableGo()
    {
        yield return new WaitForSeconds(Random.Range(2, 3));
        Destroy(gameObject);
    }
}
