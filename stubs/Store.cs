// Stand-in for the billing service: nothing is sold. It answers unpaid: a purchase or a restore raises no
// success unless a test's own call has put that product in bought.
using System.Collections.Generic;
using UnityEngine;

public static class Store
{
		public static event System.Action<string> SuccessfullPurchaseEvent, SuccessRestoreEvent;
		public static HashSet<string> bought = new HashSet<string> ();

		public static void Purchase (string productId)
		{
				Debug.Log ("Store purchase " + productId + (bought.Contains (productId) ? ": paid" : ": unpaid"));
				if (bought.Contains (productId) && SuccessfullPurchaseEvent != null) {
						SuccessfullPurchaseEvent (productId);
				}
		}

		public static void RestorePurchases ()
		{
				foreach (string productId in bought) {
						if (SuccessRestoreEvent != null) {
								SuccessRestoreEvent (productId);
						}
				}
		}
}
