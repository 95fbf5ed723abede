/*
 * Logs that it started, then shows the stored current profit as text, or nothing when zero.
 */
using UnityEngine;

public class ProfitUpdate : MonoBehaviour
{
	void Start()
	{
		print("start ProfitUpdate");
		int currentProfit = PersistantDataToolBox.currentProfit;
		guiText.text = (currentProfit==0)?string.Empty:string.Empty + currentProfit; 
	}
}
