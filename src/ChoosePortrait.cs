/*
 * Passes a click on this portrait to ChooseHero.CardClick with its index.
 */
using UnityEngine;

public class ChoosePortrait : MonoBehaviour
{
	public int cardNumber;
	
	private void OnMouseDown()
	{
		ChooseHero.CardClick(cardNumber);
	}
}
