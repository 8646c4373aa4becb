/*
 * Holds shared state for window watchers: running and completed flags, an error text and an
 * attempt counter, all plain fields with get and set methods and no locking. FindTargetWindow
 * looks up a window by its name and counts each lookup.
 */
using System;
using SoldeRo.Consumers;
using Launcher.Templates;

namespace SoldeRo.Bridges;

internal abstract class Queue
{
	private bool isRunning;

	private bool isCompleted;

	private string errorMessage;

	private int attemptCount;

	internal bool IsRunning()
	{
		return isRunning;
	}

	internal void SetRunning(bool value)
	{
		isRunning = value;
	}

	internal bool IsCompleted()
	{
		return isCompleted;
	}

	internal void SetCompleted(bool value)
	{
		isCompleted = value;
	}

	internal string GetErrorMessage()
	{
		return errorMessage;
	}

	internal void SetErrorMessage(string value)
	{
		errorMessage = value;
	}

	internal int GetAttemptCount()
	{
		return attemptCount;
	}

	internal void SetAttemptCount(int value)
	{
		attemptCount = value;
	}

	internal Queue()
	{
		SetRunning(value: false);
		SetCompleted(value: false);
		SetErrorMessage(string.Empty);
		SetAttemptCount(0);
	}

	/// <summary>
	/// Each call adds one to the attempt count, whether or not the window is found. On a miss, the
	/// error text is built from the new count. A hit leaves any earlier error text in place.
	/// </summary>
	protected IntPtr FindTargetWindow()
	{
		SetAttemptCount(GetAttemptCount() + 1);
		IntPtr window;
		if ((window = AttributeInstanceTemplate.FindWindow(null, ContextConsumer.smethod_0(32328))) != IntPtr.Zero)
		{
			return window;
		}
		SetErrorMessage(string.Format(ContextConsumer.smethod_0(32347), GetAttemptCount()));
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
