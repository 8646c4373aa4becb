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
	/// Sets the running flag before queuing the work, so a caller polling RegisterMethod sees it at
	/// once. Only the finally in WaitForLoadingWindow clears it.
	/// </summary>
	internal void method_1()
	{
		AddMethod(value: true);
		ThreadPool.QueueUserWorkItem(WaitForLoadingWindow, null);
	}

	private void WaitForLoadingWindow(object state)
	{
		AssetMethod(value: false);
		AttributeInstanceTemplate.smethod_18(true);
		try
		{
			IntPtr intPtr = method_0();
			// With no window found, this returns early. The finally still clears both the running
			// flag and the smethod_18 setting.
			if (intPtr == IntPtr.Zero)
			{
				return;
			}
			AttributeInstanceTemplate.smethod_18(false);
			// The window is looked up again on every pass. If it closes before the text matches,
			// the loop ends with completed still false.
			while ((intPtr = method_0()) != IntPtr.Zero)
			{
				IntPtr intPtr2 = AttributeInstanceTemplate.smethod_19(intPtr, IntPtr.Zero, ContextConsumer.smethod_0(31104), "");
				if (intPtr2 != IntPtr.Zero)
				{
					IntPtr intPtr3 = AttributeInstanceTemplate.smethod_21(intPtr2, AttributeInstanceTemplate.Annotation.const_4);
					// The buffer is one longer than the reported length, and that same size is
					// passed to the read below.
					int num = AttributeInstanceTemplate.smethod_7(intPtr3, AttributeInstanceTemplate.ScannerAttributeKind.const_12, 0, 0) + 1;
					StringBuilder stringBuilder = new StringBuilder(num);
					AttributeInstanceTemplate.smethod_8(intPtr3, AttributeInstanceTemplate.ScannerAttributeKind.const_11, num, stringBuilder);
					if (stringBuilder.ToString().Contains(ContextConsumer.smethod_0(31120)))
					{
						// On a match this sets completed, clears the error text and sends const_14
						// to the window before returning.
						AssetMethod(value: true);
						DefineMethod(string.Empty);
						AttributeInstanceTemplate.smethod_7(intPtr, AttributeInstanceTemplate.ScannerAttributeKind.const_14, 0, 0);
						return;
					}
				}
				Thread.Sleep(100);
			}
		}
		finally
		{
			AddMethod(value: false);
			AttributeInstanceTemplate.smethod_18(false);
		}
	}

	/// <summary>
	/// Polls every 100 ms. Returns false once the window is gone.
	/// </summary>
	private bool WaitForChildWindow()
	{
		IntPtr intPtr;
		while ((intPtr = method_0()) != IntPtr.Zero)
		{
			if (AttributeInstanceTemplate.smethod_19(intPtr, IntPtr.Zero, ContextConsumer.smethod_0(32374), ContextConsumer.smethod_0(32335)) != IntPtr.Zero)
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
