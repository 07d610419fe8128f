// Stand-in for the app store's billing service (UnityEngine.Purchasing): every purchase is answered unpaid,
// unless a test's own call to PayForTest turns paying on.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class Store
	{
		static bool pays;
		public static readonly List<string> Asked = new List<string>();

		public static void PayForTest(bool pay) { pays = pay; }

		public static bool Buy(string productId)
		{
			lock (Asked) Asked.Add(productId);
			return pays;
		}
	}
}
