using System;
using System.Text;
using SoldeRo.Consumers;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Properties;
namespace SoldeRo.Common
{
	internal class Interpreter
	{
		internal static string ToHex(byte[] data)
		{
			return Interpreter.ToHex(data, ContextConsumer.smethod_0(21873));
		}

		internal static string ToHex(byte[] data, string separator)
		{
			StringBuilder stringBuilder = new StringBuilder(data.Length * 5);
			int num = data.Length;
			for (int i = 0; i < num; i++)
			{
				if (i != 0)
				{
					stringBuilder.Append(separator);
				}
				stringBuilder.Append(ContextConsumer.smethod_0(21875)).Append(data[i].ToString(ContextConsumer.smethod_0(21836)));
			}
			return stringBuilder.ToString();
		}

		internal static byte[] FromHex(string text)
		{
			return Interpreter.FromHex(text, ContextConsumer.smethod_0(21833));
		}

		internal static byte[] FromHex(string text, string separator)
		{
			string[] array = text.Trim().Split(new string[]
			{
				separator
			}, StringSplitOptions.None);
			int num = array.Length;
			byte[] array2 = new byte[num];
			for (int i = num - 1; i >= 0; i--)
			{
				array2[i] = Convert.ToByte(array[i], 16);
			}
			return array2;
		}

		internal static byte[] Pack(WorkerReponseAnnotation annotation)
		{
			byte[] array = annotation.ToBytes();
			ImporterInterceptorProperty.XorForward(array);
			Val val = new Val(array.Length + 4);
			val.WriteBytes(array);
			array = val.ToArray();
			val.Close();
			return array;
		}

		internal static bool SortVisitor()
		{
			return true;
		}

		internal static bool ResetVisitor()
		{
			return false;
		}
	}
}
