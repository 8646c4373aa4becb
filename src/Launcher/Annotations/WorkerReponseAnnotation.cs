using System.IO;
using Launcher.Attributes;
namespace Launcher.Annotations
{
	internal class WorkerReponseAnnotation
	{
		private string serverAddress;

		private ushort port;

		private string clientPath;

		private int clientMode;

		private int secondValue;

		internal string GetServerAddress()
		{
			return this.serverAddress;
		}

		internal void SetServerAddress(string value)
		{
			this.serverAddress = value;
		}

		internal ushort GetPort()
		{
			return this.port;
		}

		internal void SetPort(ushort value)
		{
			this.port = value;
		}

		internal string GetClientPath()
		{
			return this.clientPath;
		}

		internal void SetClientPath(string value)
		{
			this.clientPath = value;
		}

		internal int GetClientMode()
		{
			return this.clientMode;
		}

		internal void SetClientMode(int value)
		{
			this.clientMode = value;
		}

		internal int GetSecondValue()
		{
			return this.secondValue;
		}

		internal void SetSecondValue(int value)
		{
			this.secondValue = value;
		}

		internal byte[] ToBytes()
		{
			Val val = new Val(256);
			val.WriteInt32(0);
			val.WriteString(this.GetServerAddress());
			val.WriteInt32(1);
			val.WriteUInt16(this.GetPort());
			val.WriteInt32(2);
			val.WriteString(Path.GetFileName(this.GetClientPath()));
			val.WriteInt32(3);
			val.WriteInt32(this.GetClientMode());
			val.WriteInt32(4);
			val.WriteInt32(this.GetSecondValue());
			val.WriteInt32(100);
			byte[] result = val.ToArray();
			val.Close();
			return result;
		}

		internal static bool DestroyVisitor()
		{
			return true;
		}

		internal static bool PostVisitor()
		{
			return false;
		}

		private enum DeviceContextTextAlignment
		{
			None,
			First,
			Second,
			Third,
			Fourth,
			Last = 100
		}
	}
}
