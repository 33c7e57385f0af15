// Stand-in for the Unity sample script SignalSender (from the AngryBots demo, not shipped with the game's code):
// a list of receivers, each a GameObject with an action name; SendSignals sends each receiver its action
// by SendMessage after the receiver's delay (Health's damageSignals and dieSignals).
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ReceiverItem {
	public GameObject receiver;
	public string action = "OnSignal";
	public float delay;

	public IEnumerator SendWithDelay(MonoBehaviour sender)
	{
		yield return new WaitForSeconds(delay);
		if (receiver)
			receiver.SendMessage(action);
		else
			Debug.LogWarning("No receiver of signal \"" + action + "\" on object " + sender.name + " (" + sender.GetType().Name + ")");
	}
}

[System.Serializable]
public class SignalSender {
	public bool onlyOnce;
	public ReceiverItem[] receivers = new ReceiverItem[0];

	private bool hasFired;

	public void SendSignals(MonoBehaviour sender)
	{
		if (hasFired && onlyOnce)
			return;
		if (receivers != null)
		{
			foreach (ReceiverItem item in receivers)
			{
				if (item != null)
					sender.StartCoroutine(item.SendWithDelay(sender));
			}
		}
		hasFired = true;
	}
}
