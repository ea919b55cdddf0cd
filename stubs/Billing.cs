// Stand-in for the app store's billing service, which is not rebuilt: every purchase is answered
// unpaid. Only a test's own call to AnswerPaid (internal, seen by the tests alone) changes that.
using System;

namespace Billing
{
	public static class Store
	{
		static bool paid;

		internal static void AnswerPaid(bool value)
		{
			paid = value;
		}

		/// <summary>Asks for the product and tells whether it was paid.</summary>
		public static bool Purchase(string productId)
		{
			Console.WriteLine("billing: " + productId + (paid ? " paid" : " not paid"));
			return paid;
		}
	}
}
