/*
 * Shows the stored money total as text once, at Start.
 */
using UnityEngine;

public class MoneyTextComponent : MonoBehaviour
{
	void Start()
	{
		guiText.text = string.Empty + PersistantDataToolBox.money;
	}
}
