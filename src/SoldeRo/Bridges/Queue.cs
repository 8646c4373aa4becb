using System;
using SoldeRo.Consumers;
using Launcher.Templates;

namespace SoldeRo.Bridges;

/// <summary>
/// Watcher state: running, completed, error text and attempt count. The constructor resets all
/// four.
/// </summary>
internal abstract class Queue
{
	private bool isRunning;

	private bool isCompleted;

	private string errorMessage;

	private int attemptCount;

	internal bool RegisterMethod()
	{
		return isRunning;
	}

	internal void AddMethod(bool value)
	{
		isRunning = value;
	}

	internal bool OrderMethod()
	{
		return isCompleted;
	}

	internal void AssetMethod(bool value)
	{
		isCompleted = value;
	}

	internal string LogoutMethod()
	{
		return errorMessage;
	}

	internal void DefineMethod(string value)
	{
		errorMessage = value;
	}

	internal int AwakeMethod()
	{
		return attemptCount;
	}

	internal void DisableMethod(int value)
	{
		attemptCount = value;
	}

	internal Queue()
	{
		AddMethod(value: false);
		AssetMethod(value: false);
		DefineMethod(string.Empty);
		DisableMethod(0);
	}

	/// <summary>
	/// Every call counts as an attempt, even when it succeeds. On failure the error text is
	/// formatted with that count, so the third failed call formats 3.
	/// </summary>
	protected IntPtr FindTargetWindow()
	{
		DisableMethod(AwakeMethod() + 1);
		IntPtr intPtr;
		if ((intPtr = AttributeInstanceTemplate.FindWindow(null, ContextConsumer.smethod_0(32328))) != IntPtr.Zero)
		{
			return intPtr;
		}
		DefineMethod(string.Format(ContextConsumer.smethod_0(32347), AwakeMethod()));
		return IntPtr.Zero;
	}

	internal static bool PrintVisitor()
	{
		return true;
	}

	internal static bool RestartVisitor()
	{
		return false;
	}
}
