using UnityEngine;

/// <summary>
/// Keeps a label at its target's place on screen.
/// </summary>
public class FollowTarget : MonoBehaviour
{
	public Transform target;
	
	protected void Start()
	{
		transform.position = Camera.main.WorldToViewportPoint(target.position);
	}
	
	protected void Update()
	{
		transform.position = Camera.main.WorldToViewportPoint(target.position);
	}
}
