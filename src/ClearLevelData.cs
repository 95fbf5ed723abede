/*
 * On mouse release, erases the stored profit and expenditure totals but keeps money and
 * ingredients.
 */
using UnityEngine;

public class ClearLevelData : MonoBehaviour
{
	void OnMouseUp() 
	{
		PersistantDataToolBox.ClearLevelData();
	}
}
