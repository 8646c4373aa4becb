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
			IntPtr intPtr = FindTargetWindow();
			// With no window found, this returns early. The finally still clears both the running
			// flag and the BlockInput setting.
			if (intPtr == IntPtr.Zero)
			{
				return;
			}
			AttributeInstanceTemplate.BlockInput(false);
			// The window is looked up again on every pass. If it closes before the text matches,
			// the loop ends with completed still false.
			while ((intPtr = FindTargetWindow()) != IntPtr.Zero)
			{
				IntPtr intPtr2 = AttributeInstanceTemplate.FindWindowEx(intPtr, IntPtr.Zero, ContextConsumer.smethod_0(31104), "");
				if (intPtr2 != IntPtr.Zero)
				{
					IntPtr intPtr3 = AttributeInstanceTemplate.GetWindow(intPtr2, AttributeInstanceTemplate.GetWindowCommand.GW_OWNER);
					// The buffer is one longer than the reported length, and that same size is
					// passed to the read below.
					int num = AttributeInstanceTemplate.SendMessage(intPtr3, AttributeInstanceTemplate.WindowMessage.WM_GETTEXTLENGTH, 0, 0) + 1;
					StringBuilder stringBuilder = new StringBuilder(num);
					AttributeInstanceTemplate.SendMessage(intPtr3, AttributeInstanceTemplate.WindowMessage.WM_GETTEXT, num, stringBuilder);
					if (stringBuilder.ToString().Contains(ContextConsumer.smethod_0(31120)))
					{
						// On a match this sets completed, clears the error text and sends WM_CLOSE
						// to the window before returning.
						SetCompleted(value: true);
						SetErrorMessage(string.Empty);
						AttributeInstanceTemplate.SendMessage(intPtr, AttributeInstanceTemplate.WindowMessage.WM_CLOSE, 0, 0);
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
		IntPtr intPtr;
		while ((intPtr = FindTargetWindow()) != IntPtr.Zero)
		{
			if (AttributeInstanceTemplate.FindWindowEx(intPtr, IntPtr.Zero, ContextConsumer.smethod_0(32374), ContextConsumer.smethod_0(32335)) != IntPtr.Zero)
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
