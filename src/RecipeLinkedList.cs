using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds sprite names in array order, which is the recipe order that add walks through.
/// </summary>
public class RecipeLinkedList
{
	protected LinkedList<string> list;
	
	public RecipeLinkedList(Sprite[] spriteArray)
	{
		string[] spriteStringArray = new string[spriteArray.Length];
		for (int c = 0; c < spriteStringArray.Length; c++)
		{
			spriteStringArray[c] = spriteArray[c].name;
		}
		list = new LinkedList<string>(spriteStringArray);
	}
	
	// returns the next acceptable key from the current parameter
	public string add(string newIngredient, string lastIngredient = "")
	{
		// reject if ingredient isn't apart of the recipe
		LinkedListNode<string> newActualIngredient = list.Find(newIngredient);
		if (newActualIngredient == null) return newIngredient;
		
		// reject if last ingredient isn't apart of the recipe and
		LinkedListNode<string> oldActualIngredient = list.FindLast(lastIngredient);
		// An empty lastIngredient means nothing has been placed yet, so a failed FindLast is only
		// a rejection when a name was given.
		if (lastIngredient != string.Empty && oldActualIngredient == null) return newIngredient;
		
		// return next logical soldier
		LinkedListNode<string> prev = newActualIngredient.Previous;
		LinkedListNode<string> next = newActualIngredient.Next;
		// The final recipe step has no successor, so the input comes back unchanged.
		if (next == null) return newIngredient; // if for any reason the ingredient is not found return the original string
		// The first step needs no predecessor and is accepted whatever lastIngredient is. For
		// example, with [a,b,c], add("b","a") gives "c" and add("b","c") gives "b".
		if (prev == null) return next.Value;
		if (lastIngredient == prev.Value) return next.Value;

		return newIngredient;
	}	
}
