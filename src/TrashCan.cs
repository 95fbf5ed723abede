/*
 * Charges for a discarded dish and animates a floating cost label. Entering and leaving a trigger
 * with the object named sushiReady sets and clears its delete flag. SushiReady reads that flag on
 * release and then calls processThrowAway.
 */
using UnityEngine;

public class TrashCan : MonoBehaviour {
	[SerializeField]
	protected GameObject targetGuiTextGameObject = null;
	
	public int decreaseMultiplier = 200;
	
	protected string COSTSTRING{get{return "cost";}}
	
	protected GameObject guitextobject{
		get{
			// Uses the inspector target when one is set, otherwise the child named cost.
			return targetGuiTextGameObject == null ? Utilities.findChildByName(transform,COSTSTRING) : targetGuiTextGameObject;
		}
	}
	
	// Use this for initialization
	void Start () {
		guitextobject.guiText.enabled = false;
	}
	
	/// <summary>
	/// Charges decreaseMoney, counted as expenditure, and runs the cost animation.
	/// </summary>
	public void processThrowAway(int decreaseMoney){
		// The price is passed negated, so a dish priced 200 assigns -200.
		PersistantDataToolBox.money = decreaseMoney * -1;
		animate();
	}
	
	protected void animate(){
		guitextobject.guiText.enabled = true;
		
		InspectorPosition otherScript = guitextobject.GetComponent<InspectorPosition>();
		otherScript.resetLocalPosition();
		
		
		// A zero-length fade to full alpha on this object triggers beginTween through its
		// oncomplete callback.
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",1f,"time",0f,"oncomplete","beginTween"));
		
	}
	
	public void beginTween(){
		GameObject thisGameObject = guitextobject;
		InspectorPosition otherScript = guitextobject.GetComponent<InspectorPosition>();
		
		// Over one second the label fades out while rising 0.1 local units from its reset
		// position.
		Vector3 translateTo = otherScript.localPosition + new Vector3(0.0f,0.1f,0.0f);
		iTween.FadeTo(thisGameObject,0.0f,1.0f);
		
		iTween.MoveTo(thisGameObject,iTween.Hash("time",1f,"islocal",true, "position",translateTo));
	}
	
	//collider for the sushi that is ready to eat
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name== "sushiReady"){
			SushiReady otherScript = GameObject.Find("sushiReady").GetComponent<SushiReady>();
			otherScript.delete = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.name== "sushiReady"){
			SushiReady otherScript = GameObject.Find("sushiReady").GetComponent<SushiReady>();
			otherScript.delete = false;
		}
	}
}
