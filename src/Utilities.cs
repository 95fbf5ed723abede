/*
 * Static helpers that walk a transform's direct children in sibling order to list them, toggle
 * their renderers or active state, and find them by name or visibility. Visibility means
 * renderer.enabled rather than active state, except in EnableChildren. Several callers keep a
 * single visible child as the current selection and read it back by name.
 */
using UnityEngine;

public static class Utilities {
	
	public static Transform[] GetChildTransformList(Transform reference){
		// A transform with no children yields null, not an empty array. HideChildren and the
		// visibility and name lookups check for this and log before returning.
		if(reference.childCount == 0) return null;
		Transform[] transforms = new Transform[reference.childCount];
		for (int i = 0; i < reference.childCount; i++){
			transforms[i] = reference.GetChild(i);
		}
			
		return transforms;
	}
	
	public static void HideChildren(Transform transform){
		if(transform== null){
			Debug.Log("Error: HideChildren");
			return;
		}
		
		Transform[] transformChildren = GetChildTransformList(transform);
		if(transformChildren == null){
			Debug.Log("Error: HideChildren");
			return;
		}
		for(int i=0;i<transformChildren.Length;++i){
			// Children without a renderer are skipped rather than hidden.
			if(transformChildren[i].gameObject.renderer != null){
				transformChildren[i].gameObject.renderer.enabled = false;
			}
		}	
	}
	
	public static void EnableChildren(Transform transform){
		Transform[] transformChildren = GetChildTransformList(transform);
		for(int i=0;i<transformChildren.Length;++i){
			transformChildren[i].gameObject.SetActive(true);
		}	
	}
	
	public static void ShowChildren(Transform transform){
		Transform[] transformChildren = GetChildTransformList(transform);
		for(int i=0;i<transformChildren.Length;++i){
			if(transformChildren[i].gameObject.renderer != null){
				transformChildren[i].gameObject.renderer.enabled = true;
			}
		}	
	}
	
	public static bool isChildVisible(Transform transform){
		if(!transform){
			Debug.Log("Error: isChildVisible");
			return false;
		}
		Transform[] transformChildren = GetChildTransformList(transform);
		if(transformChildren == null){
			Debug.Log("Error: isChildVisible");
			return false;
		}
		for(int i=0;i<transformChildren.Length;++i){
			if(transformChildren[i].gameObject.renderer.enabled){
				return true;
			}
		}	
		return false;
	}
	
	/// <summary>
	/// Returns the first child with an enabled renderer in sibling order. It returns an empty
	/// string when no child is visible or there are no children, and callers compare against that
	/// to detect an empty selection.
	/// </summary>
	public static string isChildVisibleReturnNameByFirstFound(Transform transform){

		Transform[] transformChildren = GetChildTransformList(transform);
		if(transformChildren == null){
			Debug.Log("Error: isChildVisible");
			return string.Empty;
		}
		for(int i=0;i<transformChildren.Length;++i){
			if(transformChildren[i].gameObject.renderer.enabled){
				return transformChildren[i].gameObject.name;
			}
		}	
		return string.Empty;
	}	
	
	public static bool showChildByName(Transform transform,string name){
		Transform[] transformChildren = GetChildTransformList(transform);
		if(transformChildren == null){
			Debug.Log("Error: transformChildren in showChildByName: transform: " +transform + " name: " +name);
			return false;
		}		
		for(int i=0;i<transformChildren.Length;i++){
			// Only the first matching child is enabled and the other children are left as they
			// are, so Sushi.buildList hides all children first.
			if(transformChildren[i].name == name){
				transformChildren[i].gameObject.renderer.enabled = true;
				return true;
			}
		}
		Debug.Log("Error in showChildByName unable to find child by name, tranform: " + transform+ " name: "+name);
		return false;
	}
	
	// search for a child gameobject with name
	public static GameObject findChildByName(Transform transform,string name){
		Transform[] transformChildren = GetChildTransformList(transform);
		for(int i=0;i<transformChildren.Length;i++){
			if(transformChildren[i].gameObject.name == name){
				return transformChildren[i].gameObject;
			}
		}
		
		return null;
	}
}
