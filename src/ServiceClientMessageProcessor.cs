/*
 * Maps each message's exact runtime type to one handler and calls it. Subclasses don't match a
 * registered base type, unknown types and null are ignored, and registering a type twice throws.
 */
using System;
using System.Collections.Generic;

public class ServiceClientMessageProcessor
{
	private Dictionary<Type, Action<object>> _callbacks;

	public ServiceClientMessageProcessor()
	{
		_callbacks = new Dictionary<Type, Action<object>>();
	}

	public void Add<T>(Action<T> callback)
	{
		_callbacks.Add(typeof(T), delegate(object x)
		{
			callback((T)x);
		});
	}

	public void Process(object message)
	{
		if (message == null)
		{
			return;
		}
		Action<object> callback;
		if (_callbacks.TryGetValue(message.GetType(), out callback))
		{
			callback(message);
		}
	}
}
