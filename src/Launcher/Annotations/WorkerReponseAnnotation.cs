using System.IO;
using Launcher.Attributes;
namespace Launcher.Annotations
{
	internal class WorkerReponseAnnotation
	{
		private string name;

		private ushort number;

		private string filePath;

		private int firstValue;

		private int secondValue;

		internal string MapMethod()
		{
			return this.name;
		}

		internal void CountMethod(string value)
		{
			this.name = value;
		}

		internal ushort RevertMethod()
		{
			return this.number;
		}

		internal void ViewConfiguration(ushort value)
		{
			this.number = value;
		}

		internal string InitConfiguration()
		{
			return this.filePath;
		}

		internal void PushConfiguration(string value)
		{
			this.filePath = value;
		}

		internal int ManageConfiguration()
		{
			return this.firstValue;
		}

		internal void CollectConfiguration(int value)
		{
			this.firstValue = value;
		}

		internal int StartConfiguration()
		{
			return this.secondValue;
		}

		internal void LoginConfiguration(int value)
		{
			this.secondValue = value;
		}

		internal byte[] ToBytes()
		{
			Val val = new Val(256);
			val.WriteInt32(0);
			val.WriteString(this.MapMethod());
			val.WriteInt32(1);
			val.WriteUInt16(this.RevertMethod());
			val.WriteInt32(2);
			val.WriteString(Path.GetFileName(this.InitConfiguration()));
			val.WriteInt32(3);
			val.WriteInt32(this.ManageConfiguration());
			val.WriteInt32(4);
			val.WriteInt32(this.StartConfiguration());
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
