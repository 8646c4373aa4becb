namespace Launcher.Properties
{
	internal class ImporterInterceptorProperty
	{
		internal static void XorForward(byte[] data)
		{
			int num = data.Length - 1;
			for (int i = 0; i < num; i++)
			{
				data[i] = (byte)(data[i] ^ data[i + 1]);
			}
		}

		internal static void XorBackward(byte[] data)
		{
			for (int i = data.Length - 2; i >= 0; i--)
			{
				data[i] = (byte)(data[i] ^ data[i + 1]);
			}
		}

		internal static void SwapPairs(byte[] data, int offset)
		{
			int num = data.Length - offset;
			if (num % 2 == 1)
			{
				num--;
			}
			for (int i = offset; i < num; i += 2)
			{
				int j = i + 1;
				byte b = data[i];
				data[i] = data[j];
				data[j] = b;
			}
		}

		internal static void Reverse(byte[] data, int offset)
		{
			int num = offset;
			int num2 = data.Length - 1;
			while (num < num2)
			{
				byte b = data[num];
				data[num++] = data[num2];
				data[num2--] = b;
			}
		}

		internal static bool CustomizeVisitor()
		{
			return true;
		}

		internal static bool CallVisitor()
		{
			return false;
		}
	}
}
