using System;
using System.Text;
using System.Threading;
using SoldeRo.Bridges;
using SoldeRo.Consumers;
using Launcher.Templates;

namespace SoldeRo.Filter;

internal class Adapter : Queue
{
	internal Adapter()
	{
	}

	/// <summary>
	/// Sets the running flag before queuing the work, so a caller polling IsRunning sees it at
	/// once. Only the finally in WaitForLoadingWindow clears it.
	/// </summary>
	internal void Start()
	{
		SetRunning(value: true);
		ThreadPool.QueueUserWorkItem(WaitForLoadingWindow, null);
	}

	private void WaitForLoadingWindow(object state)
	{
		SetCompleted(value: false);
		AttributeInstanceTemplate.BlockInput(true);
		try
		{
			IntPtr window = FindTargetWindow();
			// With no window found, this returns early. The finally still clears both the running
			// flag and the BlockInput setting.
			if (window == IntPtr.Zero)
			{
				return;
			}
			AttributeInstanceTemplate.BlockInput(false);
			// The window is looked up again on every pass. If it closes before the text matches,
			// the loop ends with completed still false.
			while ((window = FindTargetWindow()) != IntPtr.Zero)
			{
				IntPtr childWindow = AttributeInstanceTemplate.FindWindowEx(window, IntPtr.Zero, ContextConsumer.smethod_0(31104), "");
				if (childWindow != IntPtr.Zero)
				{
					IntPtr textWindow = AttributeInstanceTemplate.GetWindow(childWindow, AttributeInstanceTemplate.GetWindowCommand.GW_OWNER);
					// The buffer is one longer than the reported length, and that same size is
					// passed to the read below.
					int bufferSize = AttributeInstanceTemplate.SendMessage(textWindow, AttributeInstanceTemplate.WindowMessage.WM_GETTEXTLENGTH, 0, 0) + 1;
					StringBuilder stringBuilder = new StringBuilder(bufferSize);
					AttributeInstanceTemplate.SendMessage(textWindow, AttributeInstanceTemplate.WindowMessage.WM_GETTEXT, bufferSize, stringBuilder);
					if (stringBuilder.ToString().Contains(ContextConsumer.smethod_0(31120)))
					{
						// On a match this sets completed, clears the error text and sends WM_CLOSE
						// to the window before returning.
						SetCompleted(value: true);
						SetErrorMessage(string.Empty);
						AttributeInstanceTemplate.SendMessage(window, AttributeInstanceTemplate.WindowMessage.WM_CLOSE, 0, 0);
						return;
					}
				}
				Thread.Sleep(100);
			}
		}
		finally
		{
			SetRunning(value: false);
			AttributeInstanceTemplate.BlockInput(false);
		}
	}

	/// <summary>
	/// Polls every 100 ms. Returns false once the window is gone.
	/// </summary>
	private bool WaitForChildWindow()
	{
		IntPtr window;
		while ((window = FindTargetWindow()) != IntPtr.Zero)
		{
			if (AttributeInstanceTemplate.FindWindowEx(window, IntPtr.Zero, ContextConsumer.smethod_0(32374), ContextConsumer.smethod_0(32335)) != IntPtr.Zero)
			{
				return true;
			}
			Thread.Sleep(100);
		}
		return false;
	}

	internal static bool ResolveVisitor()
	{
		return true;
	}

	internal static bool ChangeVisitor()
	{
		return false;
	}
}
