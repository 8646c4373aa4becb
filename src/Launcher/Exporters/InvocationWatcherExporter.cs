/*
 * Reports the loading progress of an external window to a callback. Start marks this instance
 * running, reports (0, 0), starts an Adapter and begins polling on a pool thread. Polling lasts
 * only as long as the Adapter's running flag stays set, and every exit path ends with (100, 100).
 */
using System;
using System.Threading;
using SoldeRo.Bridges;
using SoldeRo.Consumers;
using SoldeRo.Filter;
using Launcher.Annotations;
using Launcher.Templates;

namespace Launcher.Exporters;

internal class InvocationWatcherExporter : Queue
{
	private Action<int, int> progressChanged;

	private Adapter loadingWatcher;

	internal InvocationWatcherExporter(Action<int, int> onProgress)
	{
		progressChanged = onProgress;
		loadingWatcher = new Adapter();
	}

	internal void Start()
	{
		SetRunning(value: true);
		progressChanged(0, 0);
		loadingWatcher.Start();
		// onProgress is invoked from this pool thread, not from the thread that called Start.
		ThreadPool.QueueUserWorkItem(TrackProgress, null);
	}

	private void TrackProgress(object state)
	{
		try
		{
			IntPtr intPtr = FindTargetWindow();
			if (intPtr == IntPtr.Zero)
			{
				return;
			}
			IntPtr intPtr2 = IntPtr.Zero;
			// Makes up to 1000 tries 10 ms apart, about 10 s, for the first child of that class;
			// if none is found the watch ends.
			for (int i = 0; i < 1000; i++)
			{
				intPtr2 = AttributeInstanceTemplate.FindWindowEx(intPtr, IntPtr.Zero, ContextConsumer.smethod_0(32317), null);
				if (intPtr2 != IntPtr.Zero)
				{
					break;
				}
				Thread.Sleep(10);
			}
			if (intPtr2 == IntPtr.Zero)
			{
				return;
			}
			// This is the next child of the same class after intPtr2, and its width becomes the
			// first reported value.
			IntPtr mod = AttributeInstanceTemplate.FindWindowEx(intPtr, intPtr2, ContextConsumer.smethod_0(32317), null);
			double num = 4.1;
			AttributeInstanceTemplate.RECT innerBounds;
			AttributeInstanceTemplate.RECT outerBounds;
			// Starting at -1 makes the first poll report unless both results are -1; after that a
			// report is sent only when a value changes.
			int lastFirst = -1;
			int lastSecond = -1;
			while (loadingWatcher.IsRunning())
			{
				intPtr = FindTargetWindow();
				if (intPtr == IntPtr.Zero)
				{
					return;
				}
				AttributeInstanceTemplate.GetWindowRect(mod, out innerBounds);
				AttributeInstanceTemplate.GetWindowRect(intPtr2, out outerBounds);
				// Each extent is Right minus Left of its bounds. Both are scaled by the same
				// factor, 4.1.
				int num3 = innerBounds.Right - innerBounds.Left;
				int num4 = outerBounds.Right - outerBounds.Left;
				int num5 = RequestReponseAnnotation.DivideRounded(num3, num);
				int num6 = RequestReponseAnnotation.DivideRounded(num4, num);
				if (lastFirst != num5 || lastSecond != num6)
				{
					lastFirst = num5;
					lastSecond = num6;
					progressChanged(num5, num6);
				}
				Thread.Sleep(10);
			}
		}
		finally
		{
			// The finally runs on every exit, including the early returns.
			SetRunning(value: false);
			progressChanged(100, 100);
		}
	}

	internal static bool MapVisitor()
	{
		return true;
	}

	internal static bool WriteVisitor()
	{
		return false;
	}
}
