/*
 * Keeps the player's money, session profit, expenditure and ingredient slots in PlayerPrefs. The
 * money, profit and expenditure setters add the assigned value to the stored total instead of
 * replacing it, and each change to money is also booked as profit or expenditure. Each setter
 * saves at once and refreshes its GUI text when that object is found. Ingredients are a JSON
 * object whose "data" array holds nine slots, with "null" marking an empty one.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class ActiveDesiresToolBox : Singleton<PersistantDataToolBox>
{		
		/// <summary>
		/// Slot values come out quoted, so the quotes are stripped, "store_nigiri" becomes
		/// "complete", and "null" slots are dropped. For example, slots tuna, null and store_nigiri
		/// give the names tuna and complete.
		/// </summary>
		public static List<string> activeDesiresListByName()
		{
			List<string> names = new List<string>();
			var ingredients = PersistantDataToolBox.Ingredients ();
			for (int i=0; i<ingredients[PersistantDataToolBox.DATA].Count; i++)
			{
				var raw=ingredients[PersistantDataToolBox.DATA][i].ToString();
				raw = raw.Replace("\"", ""); 

				raw = raw.Replace("store_nigiri", "complete"); 
				if (raw!="null")
				{
					names.Add(raw);
				}
			}
			return names;
		}
}

public class PersistantDataToolBox : Singleton<PersistantDataToolBox>
{
	protected const int START_MONEY = 20000;
	
	[SerializeField]
	private static int debugProfit = 0;
	[SerializeField]
	private static int debugExpenditure =0;
	
	protected static bool DEBUG { get { return true; } }

	[SerializeField]
	static private int _money;
		static public string INGREDIENTS { get { return "ingredients"; } }
		static public string MONEY { get { return "money"; } }
		static public string DATA { get { return "data"; } }
	static public string PROFIT { get { return "profit"; } } 		//add up what was received in session total
	static public string EXPENDITURE { get { return "expenditure"; } } 	//how much money is used to upgrade

	/// <summary>
	/// Reads return 0 while the key is missing. Assigning adds: with 300 stored, currentProfit = 50
	/// stores 350.
	/// </summary>
	[HideInInspector]
	static public int currentProfit
	{	
		get 
		{
			int cacheProfit = 0;
			if (PlayerPrefs.HasKey(PROFIT))
			{
				cacheProfit = PlayerPrefs.GetInt(PROFIT);
			}
			debugProfit = cacheProfit;
			return cacheProfit;  
		}
		
		set
		{
			int cacheProfit = 0;
			if (PlayerPrefs.HasKey(PROFIT))
			{
				cacheProfit = PlayerPrefs.GetInt(PROFIT);
			}

			cacheProfit+=value;
			
			PlayerPrefs.SetInt(PROFIT, cacheProfit);
			PlayerPrefs.Save();
			
			if (profitComponent()!=null) profitComponent().guiText.text=""+cacheProfit;
		}
	}
	
	/// <summary>
	/// Works like currentProfit. money passes negative changes here, so the total grows more
	/// negative: -100 and then -50 give -150.
	/// </summary>
	[HideInInspector]
	static public int currentExpenditure
	{	
		get 
		{
			int cacheExpend = 0;
			if (PlayerPrefs.HasKey(EXPENDITURE))
			{
				cacheExpend = PlayerPrefs.GetInt(EXPENDITURE);
			}
			debugExpenditure = cacheExpend;
			return cacheExpend;  
		}
		
		set
		{
			int cacheExpend = 0;
			if (PlayerPrefs.HasKey(EXPENDITURE))
			{
				cacheExpend = PlayerPrefs.GetInt(EXPENDITURE);
			}
			
			cacheExpend+=value;
			
			PlayerPrefs.SetInt(EXPENDITURE, cacheExpend);
			PlayerPrefs.Save();
			
			if (expenditureComponent()!=null) expenditureComponent().guiText.text=""+cacheExpend;
		}
	}

	static public void ClearLevelData() 
	{
		PlayerPrefs.DeleteKey(PROFIT);
		PlayerPrefs.DeleteKey(EXPENDITURE);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Returns true only when every slot is "null", and also when the data array is empty.
	/// </summary>
	static public bool noavailableIngredients()
	{
		var data = PersistantDataToolBox.Ingredients();
		for (int i=0; i<data[DATA].Count; i++)
		{
			var raw=data[DATA][i].ToString();
			raw = raw.Replace("\"", "");
			if (raw!="null")
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// The first read while the key is missing seeds START_MONEY (20000). Any PlayerPrefs exception
	/// makes it return 0.
	/// </summary>
	[HideInInspector]
	static public int money 
	{
		get	{ //runs first
			
			//makes sure PlayerPrefs's MONEY is set on the first run
			try
			{
				if (!PlayerPrefs.HasKey(MONEY)) 
				{ 
					PlayerPrefs.SetInt(MONEY, START_MONEY);
					PlayerPrefs.Save();
				}
			}
			catch (System.Exception e)
			{
				Debug.Log("Got: "+e);
				_money = 0;
			}
			
			try
				{
					_money = PlayerPrefs.GetInt(MONEY);
					if (moneyComponent()!=null) moneyComponent().guiText.text = "" + PlayerPrefs.GetInt(MONEY);
				}
			catch (System.Exception e)
				{
					Debug.Log("Got: "+e);
					_money = 0;
					GameObject moneyObject=moneyComponent();
					if (moneyObject!=null)
					{
						moneyObject.guiText.text="" + _money;
					}
				}
			return _money;
		}
		// Assigning adds: with 20000 stored, money = -500 stores 19500 and books -500 as
		// expenditure. A positive value goes to profit, and 0 is booked as a zero expenditure. If
		// the key is missing here, it is seeded with 0, not START_MONEY, before the getter reads
		// it.
		set { //runs second
			
			if (!PlayerPrefs.HasKey(MONEY)) 
			{
				PlayerPrefs.SetInt(MONEY, 0);
				PlayerPrefs.Save();
			}
			_money = money;
			_money+=value;
			
			if (value > 0)
			{
				currentProfit=value;
			}
			else
			{
				currentExpenditure=value;
			}

			PlayerPrefs.SetInt(MONEY, _money);
			PlayerPrefs.Save();
			
			if (moneyComponent()!=null) moneyComponent().guiText.text="" + money;
		}
	}
	
	//returns SimpleJSON.JSONClass object
	//Store and load our ingredients array and update!
	public static JSONClass Ingredients(string add="")
	{		
		// Creates nine "null" slots on first use. When add is not empty, the first "null" slot
		// takes that value and the object is saved again; if no slot is free, the array is
		// unchanged but still saved. A read or save exception returns an empty object.
		var jsonObject="";
		try
		{
			if (!PlayerPrefs.HasKey(INGREDIENTS))
            {
				JSONClass data = new JSONClass();
				//add 9 empty data elements
				for (int i=0; i<9; i++) { data[DATA].Add("null"); }
				SetSaveIngredients(data.ToString());
            }

            jsonObject = PlayerPrefs.GetString(INGREDIENTS);
			if (DEBUG){Debug.Log("C: "+jsonObject);}
		  } catch(System.Exception e) 
            { 
				Debug.Log("Got: "+e);
				return new JSONClass();
            }

		JSONNode node = JSONNode.Parse(jsonObject);
		JSONClass o;
		// A null parse result becomes a new empty object.
		if (node==null) { o = new JSONClass(); }
		else { o = node.AsObject; }
		
		if (add!=string.Empty)
		{
			for (int i=0; i<o[DATA].Count; i++)
			{
				var raw=o[DATA][i].ToString();
				raw = raw.Replace("\"", "");
				if(raw=="null")
				{
					o[DATA][i] = add;

					break;
				}
			}

			try{
				jsonObject = o.ToString();
				SetSaveIngredients(jsonObject);
			} catch(System.Exception e) 
				{ 
					Debug.Log("Got: "+e);
					return new JSONClass();
				}

		}
		return o;
	}

		///update our ingredients and save and load..
		private static void SetSaveIngredients(string data)
		{
			PlayerPrefs.SetString(INGREDIENTS, data);
			PlayerPrefs.Save();
		}

	/// <summary>
	/// Returns the "money" child of "moneyComponent", or null when that parent is not found.
	/// </summary>
	public static GameObject moneyComponent ()
	{
		GameObject moneyObject = null;
		GameObject moneyValueParent = GameObject.Find("moneyComponent");
		if (moneyValueParent != null)
		{
			moneyObject = Utilities.findChildByName(moneyValueParent.transform, "money");
		}
		return moneyObject; 
	}
	
	public static GameObject expenditureComponent ()
	{
		return GameObject.Find("expenditure");
	}
	
	public static GameObject profitComponent ()
	{
		return GameObject.Find("profit");
	}

}
