/*
 * Sets alpha to startAlpha at once, then fades from startAlpha over time seconds; when done, sends
 * functionCall to nextGameObject.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour
{
	public string functionCall;
	public GameObject nextGameObject;
	public float startAlpha;
	public float time = 30f;
	
	void Start() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", startAlpha, "time", 0f));
		iTween.FadeFrom(gameObject, iTween.Hash("alpha", startAlpha, "time", time, "oncomplete", "onCompleteFunction"));
	}
	
	void onCompleteFunction()
	{
		nextGameObject.SendMessage(functionCall);
	}
}
