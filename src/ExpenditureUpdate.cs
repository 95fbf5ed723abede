/*
 * Shows the stored current expenditure as text, or nothing when it is zero.
 */
using UnityEngine;

public class ExpenditureUpdate : MonoBehaviour
{
	
	void Start()
	{
		int currentExpenditure = PersistantDataToolBox.currentExpenditure;
		guiText.text = (currentExpenditure==0)?string.Empty:string.Empty + currentExpenditure; 
	}
}
