using System;
using System.IO;
using System.Linq;
using System.Text;
namespace Launcher.Attributes
{
	internal class Val
	{
		private MemoryStream stream;

		internal Val(int capacity)
		{
			this.stream = new MemoryStream(capacity);
		}

		internal byte[] ToArray()
		{
			return this.stream.ToArray();
		}

		internal void Close()
		{
			if (this.stream != null)
			{
				this.stream.Close();
				this.stream.Dispose();
				this.stream = null;
			}
		}

		internal void WriteByte(int value)
		{
			this.stream.WriteByte((byte)(value & 255));
		}

		internal void WriteBool(bool value)
		{
			this.WriteByte(value ? 1 : 0);
		}

		internal void WriteUInt16(ushort value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.stream.Write(bytes, 0, bytes.Length);
		}

		internal void WriteInt32(int value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.stream.Write(bytes, 0, bytes.Length);
		}

		internal void WriteString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				this.WriteInt32(0);
				return;
			}
			this.WriteBytes(Encoding.ASCII.GetBytes(value));
		}

		internal void WriteInt32Bytes(int value)
		{
			this.WriteBytes(BitConverter.GetBytes(value));
		}

		internal void WriteBytes(byte[] data)
		{
			if (data == null)
			{
				this.WriteInt32(0);
				return;
			}
			this.WriteInt32(data.Length);
			this.stream.Write(data, 0, data.Length);
		}

		internal static bool CreateVisitor()
		{
			return true;
		}

		internal static bool ListVisitor()
		{
			return false;
		}
	}
}
