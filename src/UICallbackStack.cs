/*
 * Keeps named callbacks on a stack where only the top one receives Invoke, so a newly shown screen
 * can take over an event and hand it back by popping. The generic subclasses differ only in how
 * many arguments Invoke forwards. With an empty stack, Invoke calls NoCallbackError instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UICallbackStackBase<T> where T : class
{
	private struct Callback
	{
		public string Name;

		public T Delegate;
	}

	private string name;

	private Stack<Callback> stack = new Stack<Callback>();

	public string Name
	{
		get
		{
			return name;
		}
	}

	public string ActiveName
	{
		get
		{
			// "[NONE]" when empty, so Check("[NONE]") is true for an empty stack.
			return (stack.Count > 0) ? stack.Peek().Name : "[NONE]";
		}
	}

	public T ActiveCallback
	{
		get
		{
			return (stack.Count > 0) ? stack.Peek().Delegate : null;
		}
	}

	public UICallbackStackBase(string name)
	{
		this.name = name ?? "[NoName]";
	}

	/// <summary>
	/// The Type overloads use the type's FullName as the entry name, so a push by Type matches a
	/// pop by string only if that string equals the FullName.
	/// </summary>
	public bool Check(Type type)
	{
		return Check(type.FullName);
	}

	public bool Check(string name)
	{
		return ActiveName == name;
	}

	public void Push(Type type, T callback)
	{
		Push(type.FullName, callback);
	}

	public void Push(string name, T callback)
	{
		stack.Push(new Callback
		{
			Name = name,
			Delegate = callback
		});
	}

	public void Pop(Type type)
	{
		Pop(type.FullName);
	}

	/// <summary>
	/// Removes the top only when its name matches; popping a buried or unknown name is ignored, so
	/// entries must be popped in reverse push order. Example: after pushing A then B, Pop(A) does
	/// nothing, while Pop(B) then Pop(A) empties the stack.
	/// </summary>
	public void Pop(string name)
	{
		if (stack.Count != 0 && stack.Peek().Name == name)
		{
			stack.Pop();
		}
	}

	protected void NoCallbackError()
	{
	}
}

public class UICallbackStack : UICallbackStackBase<Action>
{
	public UICallbackStack(string name)
		: base(name)
	{
	}

	public void Invoke()
	{
		if (ActiveCallback != null)
		{
			ActiveCallback();
		}
		else
		{
			NoCallbackError();
		}
	}
}

public class UICallbackStack<T1> : UICallbackStackBase<Action<T1>>
{
	public UICallbackStack(string name)
		: base(name)
	{
	}

	public void Invoke(T1 arg1)
	{
		if (ActiveCallback != null)
		{
			ActiveCallback(arg1);
		}
		else
		{
			NoCallbackError();
		}
	}
}

public class UICallbackStack<T1, T2> : UICallbackStackBase<Action<T1, T2>>
{
	public UICallbackStack(string name)
		: base(name)
	{
	}

	public void Invoke(T1 arg1, T2 arg2)
	{
		if (ActiveCallback != null)
		{
			ActiveCallback(arg1, arg2);
		}
		else
		{
			NoCallbackError();
		}
	}
}

public class UICallbackStack<T1, T2, T3> : UICallbackStackBase<Action<T1, T2, T3>>
{
	public UICallbackStack(string name)
		: base(name)
	{
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3)
	{
		if (ActiveCallback != null)
		{
			ActiveCallback(arg1, arg2, arg3);
		}
		else
		{
			NoCallbackError();
		}
	}
}
