/*
 * Holds one shell command request and its result: the command text, whether output is captured,
 * the captured lines and a success flag. Tag.RunShellCommand reads the command and the capture
 * flag, fills in the lines and the flag, and calls LogState when it fails. DescribeState turns all
 * four values into one text block for the log.
 */
using System.Collections.Generic;
using System.Text;
using SoldeRo.Consumers;
using Launcher.Structs;

namespace Launcher.Wrappers
{
	internal class PublisherMockWrapper
	{
		private string command;

		private bool captureOutput;

		/// <summary>
		/// Stays null until output is captured. Tag.RunShellCommand sets it only when the output
		/// file has at least one line.
		/// </summary>
		private List<string> outputLines;

		private bool succeeded;

		internal string RevertSingleton()
		{
			return command;
		}

		internal void ViewMethod(string value)
		{
			command = value;
		}

		internal bool InitMethod()
		{
			return captureOutput;
		}

		internal void PushMethod(bool value)
		{
			captureOutput = value;
		}

		internal List<string> ManageMethod()
		{
			return outputLines;
		}

		internal void CollectMethod(List<string> value)
		{
			outputLines = value;
		}

		internal bool StartMethod()
		{
			return succeeded;
		}

		internal void LoginMethod(bool value)
		{
			succeeded = value;
		}

		/// <summary>
		/// Writes the request's state to the log. Tag.RunShellCommand calls this when running the command
		/// fails.
		/// </summary>
		internal void LogState()
		{
			ToString();
			ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(30842));
			ParserTagStruct.GetInstance().Log(DescribeState());
		}

		internal string DescribeState()
		{
			// 256 is only the starting capacity, and the builder grows as needed for long output.
			StringBuilder stringBuilder = new StringBuilder(256);
			stringBuilder.Append(ContextConsumer.smethod_0(30809)).Append(RevertSingleton()).Append(ContextConsumer.smethod_0(30812));
			stringBuilder.Append(ContextConsumer.smethod_0(30792)).Append(InitMethod()).Append(ContextConsumer.smethod_0(30812));
			// A null or empty list adds no lines, so the text goes straight from the capture flag
			// to the result.
			if (ManageMethod() != null && ManageMethod().Count > 0)
			{
				int num = 0;
				foreach (string item in ManageMethod())
				{
					// Lines are numbered from 1. With two captured lines the text has entries 1
					// and 2, each followed by the line separator string.
					stringBuilder.Append(++num).Append(ContextConsumer.smethod_0(30802)).Append(item)
						.Append(ContextConsumer.smethod_0(30812));
				}
			}
			stringBuilder.Append(ContextConsumer.smethod_0(30759)).Append(StartMethod()).Append(ContextConsumer.smethod_0(30812));
			return stringBuilder.ToString();
		}

		internal static bool ResetWrapper()
		{
			return true;
		}

		internal static bool StopWrapper()
		{
			return false;
		}
	}
}
