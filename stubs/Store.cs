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
				bool paid = bought.Contains (productId);
				Debug.Log ("Store purchase " + productId + (paid ? ": paid" : ": unpaid"));
				if (paid && SuccessfullPurchaseEvent != null) {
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
