using System.Collections.Generic;

public delegate void OnNotificationDelegate(Notification note);

/// <summary>
/// Hands each posted notification at once to the listeners of its type, in the order they were
/// added. A post works on a copy of the list, so listeners added or removed meanwhile do not
/// disturb it. Delegates match by target and method, so a freshly built one removes its twin.
/// </summary>
public class NotificationCenter {

	public static NotificationCenter defaultCenter = new NotificationCenter();

	Dictionary<NotificationType, List<OnNotificationDelegate>> listeners = new Dictionary<NotificationType, List<OnNotificationDelegate>>();

	public void addListener(OnNotificationDelegate newListener, NotificationType type)
	{
		if (!listeners.ContainsKey(type))
			listeners[type] = new List<OnNotificationDelegate>();
		listeners[type].Add(newListener);
	}

	public void removeListener(OnNotificationDelegate listener, NotificationType type)
	{
		if (listeners.ContainsKey(type))
			listeners[type].Remove(listener);
	}

	public void postNotification(Notification note)
	{
		if (!listeners.ContainsKey(note.type))
			return;
		foreach (OnNotificationDelegate listener in listeners[note.type].ToArray())
			listener(note);
	}
}
