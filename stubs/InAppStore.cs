// Stand-in for the billing service (InAppStore). A purchase answers unpaid: it is logged, nothing
// is saved and no success is raised. Only a test's own call of AnswerPaidForTest makes the next
// purchase answer paid, raising purchaseSucceededEvent with the sku.
using System;
using UnityEngine;

public class InAppStore : MonoBehaviour
{
	public event Action<string> purchaseSucceededEvent;
	bool answerPaid;

	public void purchaseInApp(string sku)
	{
		Debug.Log("[InAppStore] purchase of " + sku + (answerPaid ? ": paid" : ": not paid"));
		if (!answerPaid) return;
		answerPaid = false;
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
	}

	/// <summary>For tests only: the next purchase answers paid.</summary>
	public void AnswerPaidForTest()
	{
		answerPaid = true;
	}
}
