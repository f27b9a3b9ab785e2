/*
 * Sets its SpriteRenderer to the spriteBars entry at the given index.
 */
using UnityEngine;

public class Bars : MonoBehaviour 
{
    public Sprite[] spriteBars;
	public void SetUpBar(int _typeBar)
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = spriteBars[_typeBar];
    }
}
