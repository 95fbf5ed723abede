/*
 * On mouse release, deletes every PlayerPrefs key. The next reads then reseed money at 20000 and
 * nine empty ingredient slots.
 */
using UnityEngine;

public class NewGame : MonoBehaviour 
{
	void OnMouseUp()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
