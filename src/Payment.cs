using UnityEngine;

public class Payment : MonoBehaviour
{
	public const string COSTSTRING = "cost";
	public const string TIPSSTRING = "tips";
	public const int mintips = 10;
	public const int maxtips = 14;
	public GUIText cost;
	public GUIText tips;
	
	[SerializeField]
	protected Vector3 _designPosition = Vector3.zero;
	
	private bool DEBUG { get { return true; } }
	
	protected Vector3 designPosition
	{
		get { return _designPosition; }
	}
	
	// these are one int personal tent on the scene that print out a lump sum for the
	// player, simply attach this to game Object require to "do" payment and initialize
	// 
	void Start()
	{
		// Children named "cost" and "tips" are bound to the labels, and every child's GUIText is
		// hidden until Pay. Each child must carry a GUIText.
		Transform[] payment_labels = Utilities.GetChildTransformList(transform);
		for (int c = 0; c < payment_labels.Length; c++)
		{
			if(payment_labels[c].gameObject.name==COSTSTRING)
				cost = payment_labels[c].guiText;
			if(payment_labels[c].gameObject.name==TIPSSTRING)
				tips = payment_labels[c].guiText;
			payment_labels[c].guiText.enabled = false;
		}
	}
	
	// this function uses the sprite name as an index to find its stored value within the
	// store item script
	protected string GetFoodPrice(string foodname)
	{
		// helps decouple and separate the two while keeping the logic within the object
		PriceListToolBox priceListToolBox = PriceListToolBox.Instance;
		// The dictionary indexer throws KeyNotFoundException for a food name that is not in the
		// price list.
		return string.Empty + priceListToolBox.foodDictionay[foodname];
	}
	
	// provides of calc of what the additional tip based on food quality will yield
	protected string CalculateTips()
	{
		// The integer Random.Range excludes the max, so tips run from 10 to 13.
		int tipcalc = Random.Range(mintips, maxtips);
		// should never be greater tips than regular amount -  should be custom set (way harder)
		IncreaseScore(tipcalc);
		return "tips " + tipcalc;
	}
	
	// sets the value that keeps track of score globally
	protected void IncreaseScore(int value)
	{
		PersistantDataToolBox.money = value;
	}
	
	// sets score and shows gui on screen
	// move up and fade out using iTween
	public void Pay(string foodname)
	{	
		// Credits the base price first, then CalculateTips credits the tip separately. For
		// example, complete_1 earns 110 plus 10 to 13.
		PriceListToolBox priceListToolBox = PriceListToolBox.Instance;

		// add to store the value
		IncreaseScore(priceListToolBox.foodDictionay[foodname]);
		
		cost.text = "$" + GetFoodPrice(foodname);
		tips.text = CalculateTips();
		
		// The position is reset before the animation restarts, so the text rises from the design
		// position every time.
		resetEnabled();
		resetAnimation();
	}
	
	// should reset the position of the parent game object
	protected void resetEnabled()
	{
		// Vector3.zero means unset: the first Pay stores the current position, and later calls
		// return to it.
		if (designPosition == Vector3.zero)
		{
			_designPosition = transform.position;
		}
		transform.position = designPosition;
	}
	
	// using iTween should create animation of just by setting property alpha
	protected void resetAnimation()
	{
		cost.enabled = true;
		tips.enabled = true;
		// A zero-time fade to full alpha whose oncomplete calls animate, chaining the fade-out and
		// rise.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0f, "oncomplete", "animate"));
	}
	
	// animate with fade out and move up (should be done in this file (more control))
	protected void animate()
	{
		iTween.FadeTo(gameObject, 0f, 1f);
		// Rises 0.3 local units over five seconds while the fade-out takes one second.
		iTween.MoveTo(gameObject, iTween.Hash("time", 5f, "islocal", true, "position", gameObject.transform.localPosition + new Vector3(0f, 0.3f, 0f)));
	}
}
