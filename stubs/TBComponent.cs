// Small replacement for the FingerGestures toolbox base class: what a gesture records, and its message.
using UnityEngine;

public class TBComponent : MonoBehaviour
{
	public delegate void EventHandler<T>(T sender) where T : TBComponent;

	public class Message
	{
		public string methodName;
		public GameObject target;
		public Message(string methodName) { this.methodName = methodName; }
	}

	public int FingerIndex { get; protected set; }
	public Vector2 FingerPos { get; protected set; }

	protected void Send(Message message)
	{
		(message.target ? message.target : gameObject).SendMessage(message.methodName, this);
	}
}
