/*
 * Chooses which desire children of this object may be shown and reveals one of them at random.
 * Start must run prepareDesiredGameObjects before activeDesiresByIndex, because the index list is
 * built from each child's active state. showDesire then draws only from that list, and hasDesire
 * reports whether any desire is still visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrainController : MonoBehaviour {

	static bool DEBUG = true;
	private List<int> activeDesiresListByIndex;
	// Use this for initialization
	void Start () {

		prepareDesiredGameObjects();

		activeDesiresListByIndex = activeDesiresByIndex();
		
		showDesire();

		this.gameObject.renderer.enabled = false;
	}

	/// <summary>
	/// The children named in the saved ingredient list are shown, along with the two platter names.
	/// Any child whose renderer is still off after that is deactivated, so it never enters the
	/// index list.
	/// </summary>
	private void prepareDesiredGameObjects()
	{
		Utilities.HideChildren(this.gameObject.transform);
		Transform[] desires = Utilities.GetChildTransformList(this.transform);

		//show selected desires
		var activeDesiresListByName = ActiveDesiresToolBox.activeDesiresListByName();
		for (int i=0; i<activeDesiresListByName.Count; i++)
		{
			Utilities.showChildByName(this.gameObject.transform, activeDesiresListByName[i]);
		}
		//always allow the platter to be one
		Utilities.showChildByName(this.gameObject.transform, "g20725_1");
		Utilities.showChildByName(this.gameObject.transform, "g20725_4");
		//check the currently found renders (of the selected desires) 
		for (int i=0; i<desires.Length; i++)
		{
			desires[i].gameObject.SetActive(desires[i].renderer.enabled);
		}
		//hide them all
		Utilities.HideChildren(this.gameObject.transform);
	}
	
	public void showDesire()
	{
		if (activeDesiresListByIndex.Count == 0) { return; }
		
		Transform[] desires = Utilities.GetChildTransformList(this.transform);
		// Random.Range with ints leaves out the upper bound: for indices [0, 3, 4] it returns 0 to
		// 2, and a roll of 1 enables child 3. Children that are already visible stay visible.
		int rnd = Random.Range(0, activeDesiresListByIndex.Count);
		desires[activeDesiresListByIndex[rnd]].gameObject.renderer.enabled = true;
	}
	
	/// <summary>
	/// The indices are positions in GetChildTransformList, so showDesire depends on the child order
	/// not changing after Start.
	/// </summary>
	List<int> activeDesiresByIndex()
	{
		List<int> userSelected = new List<int>();
		Transform[] desires = Utilities.GetChildTransformList(this.transform);
		for (int i=0; i<desires.Length; i++)
		{
			if(desires[i].gameObject.activeSelf) 
			{ userSelected.Add(i); }
		}
		return userSelected;
	}
	
	//returns True if any transform under this gameObject are visible, else false
	public bool hasDesire()
	{
		Transform[] desires = Utilities.GetChildTransformList(this.transform);
		if (desires != null)
		{
			for (int i=0; i<desires.Length; i++)
			{
				if (desires[i].gameObject.renderer.enabled == true)
				{
					return true;
				}
			}
		}
		return false;
	}
}
