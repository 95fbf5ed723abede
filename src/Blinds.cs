/*
 * Tweens this object linearly down to y 2.47 over 60 seconds. When it arrives, iTween calls
 * showEnd by name, which loads an interstitial ad, hides the "gui" object and slides in the end
 * panel showing the stored profit total.
 */
using UnityEngine;

public class Blinds : MonoBehaviour 
{

	public void startProcess()
	{
		//moves blinds downward 
		iTween.MoveTo(this.gameObject, iTween.Hash("y", 2.47, "easeType", "linear", "loopType", "none", "time", 60, "oncomplete", "showEnd"));
	}

	public void showEnd()
	{
		AdmobAd.Instance().LoadInterstitialAd();
		GameObject gui = GameObject.Find("gui");
		gui.SetActive(false);
		
		GameObject endPanel = GameObject.Find("g19354");
		endPanel.SetActive(true);
		endPanel.renderer.enabled = true;
		
		// The panel is first put at a fixed height, so the half-second tween to y 1.0 always
		// starts from the same spot.
		Vector3 endPanelOrigUp = new Vector3(endPanel.transform.position.x, 4.547306f, endPanel.transform.position.z);
		endPanel.transform.position = endPanelOrigUp;
		
		iTween.MoveTo(endPanel, iTween.Hash("y", (1.0), "easeType", "linear", "loopType", "none", "time", 0.5));
		
		GameObject profit = Utilities.findChildByName(endPanel.transform, "profit");
		print(" profit to show: " + PersistantDataToolBox.currentProfit);
		profit.guiText.text = ""+PersistantDataToolBox.currentProfit;

	}
}
