/*
 * When no ingredients are available, slides this dialog in from y 3 and turns off the gui object
 * so it takes no clicks; otherwise hides the dialog itself.
 */
using UnityEngine;

public class DialogInitialPlay : MonoBehaviour
{
	void Start()
	{
		bool showInitialDialog = PersistantDataToolBox.noavailableIngredients();
		if (showInitialDialog)
		{
			// animate to the center
    		iTween.MoveFrom(gameObject, iTween.Hash("y", 3d, "easeType", "spring", "loopType", "none"));
			
			// disable user from clicking
			GameObject gui = GameObject.Find("gui");
			gui.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
