// Stand-in for the app store's billing plug-in, written for this port. It answers unpaid: only a
// test's own call (Pay, Own) makes it pay or report an item as owned.
using System;
using System.Collections.Generic;

namespace Billing
{
	public static class AppStore
	{
		static bool pays;
		static readonly HashSet<string> owned = new HashSet<string>();
		public static string PublicKey { get; private set; }

		public static void Init(string publicKey) => PublicKey = publicKey;
		public static string[] QueryProducts(params string[] ids) => ids;
		public static bool IsOwned(string productId) => owned.Contains(productId);

		/// <summary>Answers the purchase at once: unpaid unless a test said Pay.</summary>
		public static void Purchase(string productId, bool consumable, Action<string, bool> done)
		{
			if (pays && !consumable) owned.Add(productId);
			done(productId, pays);
		}

		// A test's own calls.
		public static void Pay(bool value) => pays = value;
		public static void Own(string productId) => owned.Add(productId);
		public static void Reset() { pays = false; owned.Clear(); }
	}
}
