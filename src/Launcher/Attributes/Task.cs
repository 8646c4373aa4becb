using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
namespace Launcher.Attributes
{
	internal class Task
	{
		private byte[] key;

		internal static byte[] DecryptWithKey(string keyText, byte[] data)
		{
			return new Task(keyText).Decrypt(data);
		}

		internal static byte[] EncryptWithKey(string keyText, byte[] data)
		{
			return new Task(keyText).Encrypt(data);
		}

		internal Task(string keyText)
		{
			this.key = Encoding.UTF8.GetBytes(keyText);
		}

		internal byte[] EncryptText(string text)
		{
			return this.Encrypt(Encoding.UTF8.GetBytes(text));
		}

		internal byte[] Encrypt(byte[] data)
		{
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 256;
			rijndaelManaged.BlockSize = 128;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;
			rijndaelManaged.Key = this.key;
			rijndaelManaged.IV = new byte[16];
			ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
				{
					cryptoStream.Write(data, 0, data.Length);
				}
				result = memoryStream.ToArray();
			}
			return result;
		}

		internal byte[] DecryptText(string text)
		{
			return this.Decrypt(Encoding.UTF8.GetBytes(text));
		}

		internal byte[] Decrypt(byte[] data)
		{
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 256;
			rijndaelManaged.BlockSize = 128;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;
			rijndaelManaged.Key = this.key;
			rijndaelManaged.IV = new byte[16];
			ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor();
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
				{
					cryptoStream.Write(data, 0, data.Length);
				}
				result = memoryStream.ToArray();
			}
			return result;
		}

		internal static bool SelectVisitor()
		{
			return true;
		}

		internal static bool AddVisitor()
		{
			return false;
		}
	}
}
