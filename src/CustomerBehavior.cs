/*
 * Runs one customer's cycle: wait offscreen, tween to the seat, show a random desire, and watch
 * food arrive on the plate through trigger collisions. A matching food pays, and after an eat
 * delay the next desire is shown until hunger runs out and the customer leaves. Update drives the
 * timers, the triggers feed FoodReceived, and the brain child holds the visible desire.
 */
using UnityEngine;

public class CustomerBehavior : Customer {

	/// <summary>
	/// A design value left at 0 falls back to its default: 3 seconds to eat, hunger 1 to 5, and
	/// waits of 2 to 5 seconds.
	/// </summary>
	[SerializeField]
	protected float designSetEatTime = 0.0f;
	[HideInInspector]
	protected float EATTIME { 
		get { 
			return designSetEatTime != 0 ? designSetEatTime : 3.0f; 
		} 
	}
	
	[SerializeField]
	protected int designMaxHunger = 0;
	[HideInInspector]
	protected int MAXHUNGER { 
		get { 
			return (designMaxHunger != 0) ? designMaxHunger : 5; 
		} 
	}
	
	[SerializeField]
	protected int designMinHunger = 0;
	[HideInInspector]
	protected int MINHUNGER { 
		get { 
			return (designMinHunger != 0) ? designMinHunger : 1;
		} 
	}

	[SerializeField]
	protected float designMaxWaitTime = 0.0f;
	[HideInInspector]
	protected float MAXWAITTIME { 
		get { 
			return (designMaxWaitTime != 0) ? designMaxWaitTime : 5.0f; 
		} 
	}
	
	[SerializeField]
	protected float designMinWaitTime = 0.0f;
	[HideInInspector]
	protected float MINWAITTIME { 
		get { 
			return (designMinWaitTime != 0) ? designMinWaitTime : 2.0f; 
		} 
	}

	//static variables
	public const string PLATE = "plate";
	public const string PLATEFOOD = "food";
	public const string BRAIN = "brain";
	public const string PAYMENT = "sales";
	public const string SET1 = "spritesheet_food1";
	public const string SET2 = "spritesheet_food2";
	static bool DEBUG = true;
	
	public 		int id;
	
	public		int hungerLevel;
	[SerializeField]
	private 	float _renewDesire; //initiates to 0 okay if other ref with brain dependent on SetActive();
	/// <summary>
	/// The setter clamps at 0, which is what lets Update test renewDesire == 0 after counting down;
	/// a negative value would never match.
	/// </summary>
	public 		float renewDesire
	{
		get{return _renewDesire; }
		set { 
			_renewDesire = value;  
			_renewDesire = (_renewDesire <=0.00f) ? 0.00f : _renewDesire;
		}
	}
	
	[SerializeField]
	protected	float _full;
	protected	float full { 
		get { return _full; } 
		set { 
			_full = value;
			if (_full < 0.00f) {_full = 0.00f; }			
		}
	}
	
	[SerializeField]
	protected	string _food_desired = string.Empty;
	public		string food_received = string.Empty;
	
	/// <summary>
	/// Found by name among this object's children on first use, then cached.
	/// </summary>
	protected 	BrainController _brain;
	public		BrainController brain {
		get 
		{
			if (_brain == null) { _brain = Utilities.findChildByName(transform, BRAIN).GetComponent<BrainController>(); }
			return _brain; 
		}
	}
	
	protected 	Payment _pay;
	public		Payment pay {
		get 
		{
			if (_pay == null) 
			{ 
				_pay = Utilities.findChildByName(transform, PAYMENT).GetComponent<Payment>(); 
				if (_pay == null) { Debug.Log("ERROR: _pay is null"); }
			}
			return _pay; 
		}
	}
	
	[SerializeField]
	protected bool _isActive = true;
	[SerializeField]
	protected float _activeTimer;

	/// <summary>
	/// True while the customer waits offscreen to come in; setting it true re-rolls the wait timer.
	/// </summary>
	[HideInInspector]
	protected bool isActive
	{
		get{ return _isActive; }
		set
		{
			_isActive = value;
			activeTimer = value; 
		} 
	}

	/// <summary>
	/// Each read subtracts the frame time. Because of the &amp;&amp; in Update, it is read only
	/// while isActive is true, so it is read once per frame at most.
	/// </summary>
	[HideInInspector]
	protected bool activeTimer 
	{ 
		get { 
			_activeTimer-=Time.deltaTime;
			if (_activeTimer <= 0.00f)  
			{
				return true; }
			return false;
		} 
		set { if (value == true) 
				{
					// With the defaults 2 and 5, the float roll is floored to whole seconds,
					// giving 2, 3 or 4, and 5 only on a roll of exactly 5.
					_activeTimer = Mathf.FloorToInt( Random.Range(MINWAITTIME,MAXWAITTIME) );
				}
		} 
	}
	
	public string food_desired { get { return _food_desired; } }
	

	void Start () 
	{
  		DisableDesires();
		_food_desired = FoodDesired(transform);
	}
	
	/// <summary>
	/// With isActive starting true and a timer of 0, the customer moves in on the first frame.
	/// </summary>
	void Update () 
	{
		bool leaveSet = false;

		full-=Time.deltaTime; 				//food currently eating
		renewDesire-=Time.deltaTime; 		//tells us when to change desire!

		if (isActive && activeTimer) 
		{
			moveIn();
			isActive =! isActive;
		}

		// Each time the eat delay has run out and no desire is showing, one hunger point is spent
		// and a new desire is shown. At hunger 0 the customer leaves, so hunger 2 serves two
		// desires and then leaves. If the brain has nothing selectable, hunger drops every frame
		// until the customer leaves.
		if(renewDesire == 0.00f && !isActive) 
		{ 
			if (hungerLevel>0) 	{	if (!brain.hasDesire()) 
									{ hungerLevel--; }
			} 
			else{				CustomerLeave();
								leaveSet = true; 
			}
			if (!leaveSet && !brain.hasDesire())
			{ brain.showDesire(); 
			  _food_desired = FoodDesired(transform); }
		}
	}

	private void moveIn()
	{
		GenerateBehavior();
		iTween.MoveTo(this.gameObject, iTween.Hash("x", seatPosition.x, "easeType", "spring", "loopType", "none", "delay", .100));
	}

	
	private void GenerateBehavior()
	{
		// Both bounds are int, so the upper bound is excluded and the defaults give 1 to 4.
		hungerLevel = Mathf.FloorToInt(Random.Range(MINHUNGER, MAXHUNGER));
		full = fullLength;
		brain.gameObject.renderer.enabled = true;
	}
	
	private void CustomerLeave()
	{		
		DisableDesires();
		brain.gameObject.renderer.enabled = false;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("x", offScreen.x, "easeType", "spring", "loopType", "none", "delay", .100));
		// Starts the offscreen wait before the next moveIn.
		isActive = true;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		//We incorporated new items to avoid conflicting game objects despawning
		if (other.gameObject.name == "pickup_container")		//plated food generation will now occur in pickup_container'
		{
			// Only the two platter names count here. sushiReady gets its uid set to this
			// customer's id.
			string foodname = Utilities.isChildVisibleReturnNameByFirstFound(other.transform);
			if (foodname == "g20725_1" || foodname == "g20725_4")
			{
				SushiReady sushiScript = GameObject.Find("sushiReady").GetComponent<SushiReady>();
				sushiScript.uid = id;
				UpdateFood (foodname);
				FoodReceived(foodname);	//we need to see if they caught the correct peice and then update Brain sushi
				
			}
		}
		
		if (other.gameObject.name == "sushiReady")
		{
			SushiReady sushiScript = GameObject.Find("sushiReady").GetComponent<SushiReady>();
			sushiScript.uid = id;
			UpdateFood (sushiScript.foodname);
		}
		
	}
	
	/// <summary>
	/// Leaving either trigger resets the uid to 0 and passes an empty name to clear the plate.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "sushiReady" || other.gameObject.name == "pickup_container")
		{
			SushiReady sushiScript = GameObject.Find("sushiReady").GetComponent<SushiReady>();
			sushiScript.uid = 0;
			UpdateFood ( string.Empty);
		}
	}


	private void UpdateFood(string foodname)
	{
		GameObject plateGameObject = Utilities.findChildByName(transform, PLATE);
		if (!plateGameObject) { Debug.Log("ERROR: plateGameObject in UpdateFood. return"); return;}
		GameObject platefoodGameObject = Utilities.findChildByName(plateGameObject.transform, PLATEFOOD);
		if (!platefoodGameObject) 
		{ 
			Debug.Log("ERROR: platefoodGameObject in UpdateFood. return");
			return;
		}
		// Hides every plate food child first, so only the named one can remain.
		Utilities.HideChildren(platefoodGameObject.transform);	
		Utilities.showChildByName(platefoodGameObject.transform, foodname);
	}
	
	//scans the brain and return name of brain child that is set to renderer.enabled = true;
	string FoodDesired(Transform transform)
	{		
		// Finds the child named "brain" and returns the name of its first child with an enabled
		// renderer, or an empty string if none has one.
		Transform[] allTransforms = Utilities.GetChildTransformList(transform);
		for(int i = 0; i < allTransforms.Length; i++){
			if (allTransforms[i].gameObject.name == BRAIN)
			{
				Transform[] desireTransforms = Utilities.GetChildTransformList(allTransforms[i].transform);
				if (desireTransforms == null ) { return string.Empty; }
				for (int j=0; j<desireTransforms.Length; j++)
				{
					if (desireTransforms[j].gameObject.renderer.enabled) 
					{ 
						return desireTransforms[j].gameObject.name; 
					}
				}
			}
		}
		return string.Empty;
	}

	//also handles collisions and then are full and controls leaving
	public void FoodReceived(string itemname)
	{
		// The desire is looked up again when it is empty or doesn't match, so a desire shown since
		// the last lookup still counts.
		food_received = itemname;	//should be a name of an food

		//if not checked before!
		if (food_desired == string.Empty || food_desired != food_received) { _food_desired = FoodDesired(transform); }

		print("FoodReceived() _food_desired: " + _food_desired + " food_received: " + food_received);
		// Payment happens before BrainDetermineAction, which hides all desires and starts the eat
		// delay that Update waits on.
		if (food_desired == food_received)
		{
			pay.Pay(food_received);	//provides profit for player to create upgrades and create Orders

			BrainDetermineAction();
		}
	}


	void DisableDesires()
	{
		Transform[] allTransforms = Utilities.GetChildTransformList(brain.transform);
		if (allTransforms != null)
		{
			for(int i = 0; i < allTransforms.Length; i++){
				if(allTransforms[i].gameObject.renderer != null){
					allTransforms[i].gameObject.renderer.enabled = false;
				}
			}	
		}
	}
	
	void BrainDetermineAction()
	{
		DisableDesires();
		renewDesire = EATTIME;
	}


}
