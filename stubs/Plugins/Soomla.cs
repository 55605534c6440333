// Stand-in for the Soomla store plug-in, not the plug-in itself: the example shop window is only
// logged, and billing reaches no store. It answers unpaid; only a test sets Paid.
using UnityEngine;

namespace Soomla.Store
{
	public static class Billing
	{
		public static bool Paid;

		/// <summary>Asks to buy the item with real money; true when it is paid.</summary>
		public static bool Buy (string itemId)
		{
			Debug.Log ("Billing: " + itemId + (Paid ? " paid" : " not paid"));
			return Paid;
		}
	}
}

namespace Soomla.Store.Example
{
	public static class ExampleWindow
	{
		public static void OpenWindow ()
		{
			Debug.Log ("Soomla: shop window opened");
		}
	}
}
