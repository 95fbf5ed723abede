/*
 * Holds a singleton table from sprite name to price, read through PriceListToolBox.Instance.
 * Payment indexes it with the served food's name, both to add to the money total and to print the
 * cost, so a name missing from the table throws KeyNotFoundException there.
 */
using UnityEngine;
using System.Collections.Generic;

public class PriceListToolBox : Singleton<PriceListToolBox> 
{	
	public Dictionary<string,int> foodDictionay;
	
	/// <summary>
	/// Protected so other code cannot call new; the one instance comes from the Singleton base.
	/// </summary>
	protected PriceListToolBox() {}
	
	void Awake()
	{
		// The table is built only in Awake, so it is null for any lookup made before then.
		foodDictionay = new Dictionary<string,int>();
		// Dictionary.Add throws ArgumentException on a repeated key, so each name may appear only
		// once.
		foodDictionay.Add("g20725_4", 100);
		foodDictionay.Add("g20725_1", 100);
		foodDictionay.Add("rice", 100);
		foodDictionay.Add("complete_0_1", 100); // visually triggers new background
		// The complete_N prices rise with N, from 100 for complete_0 up to 550; complete_8, for
		// example, costs 200.
		foodDictionay.Add("complete_0", 100);
		foodDictionay.Add("complete_1", 110);
		foodDictionay.Add("complete_2", 120);
		foodDictionay.Add("complete_3", 130);
		foodDictionay.Add("complete_4", 140);
		foodDictionay.Add("complete_5", 150);
		foodDictionay.Add("complete_6", 160);
		foodDictionay.Add("complete_7", 170);
		foodDictionay.Add("complete_8", 200);
		foodDictionay.Add("complete_9", 220);
		foodDictionay.Add("complete_10", 240);
		foodDictionay.Add("complete_11", 250);
		foodDictionay.Add("complete_12", 260);
		foodDictionay.Add("complete_13", 270);
		foodDictionay.Add("complete_14", 280);
		foodDictionay.Add("complete_15", 300);
		foodDictionay.Add("complete_16", 310);
		foodDictionay.Add("complete_17", 320);
		foodDictionay.Add("complete_18", 340);
		foodDictionay.Add("complete_19", 345);
		foodDictionay.Add("complete_20", 350);
		foodDictionay.Add("complete_21", 355);
		foodDictionay.Add("complete_22", 360);
		foodDictionay.Add("complete_23", 365);
		foodDictionay.Add("complete_24", 370);
		foodDictionay.Add("complete_25", 375);
		foodDictionay.Add("complete_26", 380);
		foodDictionay.Add("complete_27", 385);
		foodDictionay.Add("complete_28", 390);
		foodDictionay.Add("complete_29", 395);
		foodDictionay.Add("complete_30", 400);
		foodDictionay.Add("complete_31", 420);
		foodDictionay.Add("complete_32", 440);
		foodDictionay.Add("complete_33", 460);
		foodDictionay.Add("complete_34", 465);
		foodDictionay.Add("complete_35", 500);
		foodDictionay.Add("complete_36", 510);
		foodDictionay.Add("complete_37", 520);
		foodDictionay.Add("complete_38", 530);
		foodDictionay.Add("complete_39", 540);
		foodDictionay.Add("complete_40", 550);
		// The last three entries share the same 550 price.
		foodDictionay.Add("complete_41", 550);
		foodDictionay.Add("complete_42", 550);
	}
}
