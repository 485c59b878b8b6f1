// Stand-in for the native plugin's billing (VoxelBusters.NativePlugins), whose store can't be reached here.
// It answers unpaid: a purchase fails unless a test's own call has set Paid. Each answer comes on a later
// frame, as a store's does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Purchases live in this Billing instance's list, so a new instance forgets them, and each
	/// answer is scheduled one frame on with no owner, so a scene load in between does not drop it;
	/// restore replays each paid purchase as RESTORED.
	/// </summary>
	public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED }

	public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

	public class BillingProduct
	{
		public string ProductIdentifier;

		public override string ToString () => "BillingProduct: " + ProductIdentifier;
	}

	public class BillingTransaction
	{
		public string ProductIdentifier, TransactionIdentifier = Guid.NewGuid().ToString(), TransactionReceipt = "";
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
		public DateTime TransactionDateUTC = DateTime.UtcNow, TransactionDateLocal = DateTime.Now;
	}

	public class Billing
	{
		public static event Action<BillingProduct[], string> DidFinishProductsRequestEvent;
		public static event Action<BillingTransaction[], string> DidReceiveTransactionInfoEvent;

		public bool Paid;
		readonly List<string> purchased = new List<string>();

		public void RequestForBillingProducts (BillingProduct[] products) => Later(() => DidFinishProductsRequestEvent?.Invoke(products, null));

		public void BuyProduct (string productIdentifier)
		{
			var transaction = new BillingTransaction { ProductIdentifier = productIdentifier, TransactionState = eBillingTransactionState.FAILED };
			if (Paid)
			{
				purchased.Add(productIdentifier);
				transaction.TransactionState = eBillingTransactionState.PURCHASED;
				transaction.VerificationState = eBillingTransactionVerificationState.SUCCESS;
			}
			Later(() => DidReceiveTransactionInfoEvent?.Invoke(new[] { transaction }, Paid ? null : "payment declined"));
		}

		public void RestoreCompletedTransactions ()
		{
			var restored = purchased.Select(id => new BillingTransaction { ProductIdentifier = id, TransactionState = eBillingTransactionState.RESTORED, VerificationState = eBillingTransactionVerificationState.SUCCESS });
			Later(() => DidReceiveTransactionInfoEvent?.Invoke(restored.ToArray(), null));
		}

		public bool IsProductPurchased (string productIdentifier) => purchased.Contains(productIdentifier);

		static void Later (Action answer) => Engine.Schedule(null, Engine.FrameTime, answer);
	}

	public static class NPBinding
	{
		public static Billing Billing = new Billing();
	}

	/// <summary>The plugin's settings; the billing products come from NPSettings.txt beside the program.</summary>
	public static class NPSettings
	{
		public static class Billing
		{
			public static BillingProduct[] Products => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "NPSettings.txt"))
				.Where(id => id.Length > 0).Select(id => new BillingProduct { ProductIdentifier = id }).ToArray();
		}
	}
}
