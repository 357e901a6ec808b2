// Stand-in for the in-app billing plug-in: every purchase answers unpaid. Only a test's own call
// may set AnswerPaid.
using UnityEngine;

public static class GameBillingManagerExample
{
	public static bool AnswerPaid;

	public static void init()
	{
		Debug.Log("Billing stand-in: initialised");
	}

	public static void purchase(string sku)
	{
		Debug.Log("Billing stand-in: purchase of " + sku + (AnswerPaid ? " paid" : " unpaid"));
		if (AnswerPaid)
			TouchForCharacterSelectionScreen.instance.CharacterUnlockedSuccess(false);
		else
			TouchForCharacterSelectionScreen.instance.CharacterUnlockedFailed();
	}
}
