using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
namespace SoldeRo.Filter
{
	internal static class WriterConfigFilter
	{
		private static byte[] keyPart0 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart1 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart2 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart3 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart4 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart5 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart6 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart7 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart8 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart9 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart10 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart11 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart12 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart13 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart14 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart15 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart16 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart17 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart18 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] keyPart19 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart0 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart1 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart2 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart3 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart4 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart5 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart6 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart7 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart8 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart9 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart10 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart11 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart12 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart13 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart14 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart15 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart16 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart17 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart18 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] ivPart19 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

		private static byte[] GetKey()
		{
			byte[] result = WriterConfigFilter.keyPart0;
			WriterConfigFilter.keyPart0 = WriterConfigFilter.keyPart1;
			WriterConfigFilter.keyPart1 = result;
			byte[] result2 = WriterConfigFilter.keyPart2;
			WriterConfigFilter.keyPart2 = WriterConfigFilter.keyPart3;
			WriterConfigFilter.keyPart3 = result2;
			byte[] array = WriterConfigFilter.keyPart4;
			WriterConfigFilter.keyPart4 = WriterConfigFilter.keyPart5;
			WriterConfigFilter.keyPart5 = array;
			byte[] array2 = WriterConfigFilter.keyPart6;
			WriterConfigFilter.keyPart6 = WriterConfigFilter.keyPart7;
			WriterConfigFilter.keyPart7 = array2;
			byte[] array3 = WriterConfigFilter.keyPart8;
			WriterConfigFilter.keyPart8 = WriterConfigFilter.keyPart10;
			WriterConfigFilter.keyPart10 = array3;
			byte[] array4 = WriterConfigFilter.keyPart11;
			WriterConfigFilter.keyPart11 = WriterConfigFilter.keyPart12;
			WriterConfigFilter.keyPart12 = array4;
			byte[] array5 = WriterConfigFilter.keyPart13;
			WriterConfigFilter.keyPart13 = WriterConfigFilter.keyPart14;
			WriterConfigFilter.keyPart14 = array5;
			byte[] array6 = WriterConfigFilter.keyPart15;
			WriterConfigFilter.keyPart15 = WriterConfigFilter.keyPart16;
			WriterConfigFilter.keyPart16 = array6;
			byte[] array7 = WriterConfigFilter.keyPart17;
			WriterConfigFilter.keyPart17 = WriterConfigFilter.keyPart18;
			WriterConfigFilter.keyPart18 = array7;
			byte[] array8 = WriterConfigFilter.keyPart19;
			WriterConfigFilter.keyPart19 = WriterConfigFilter.keyPart9;
			WriterConfigFilter.keyPart9 = array8;
			WriterConfigFilter.keyPart9 = WriterConfigFilter.keyPart19;
			WriterConfigFilter.keyPart19 = array8;
			return WriterConfigFilter.keyPart9;
		}

		private static byte[] GetIV()
		{
			byte[] result = WriterConfigFilter.ivPart0;
			WriterConfigFilter.ivPart0 = WriterConfigFilter.ivPart1;
			WriterConfigFilter.ivPart1 = result;
			byte[] result2 = WriterConfigFilter.ivPart2;
			WriterConfigFilter.ivPart2 = WriterConfigFilter.ivPart3;
			WriterConfigFilter.ivPart3 = result2;
			byte[] array = WriterConfigFilter.ivPart4;
			WriterConfigFilter.ivPart4 = WriterConfigFilter.ivPart5;
			WriterConfigFilter.ivPart5 = array;
			byte[] array2 = WriterConfigFilter.keyPart6;
			WriterConfigFilter.ivPart6 = WriterConfigFilter.ivPart7;
			WriterConfigFilter.ivPart7 = array2;
			byte[] array3 = WriterConfigFilter.ivPart9;
			byte[] array4 = WriterConfigFilter.ivPart8;
			WriterConfigFilter.ivPart8 = WriterConfigFilter.ivPart10;
			WriterConfigFilter.ivPart10 = array4;
			byte[] array5 = WriterConfigFilter.ivPart11;
			WriterConfigFilter.ivPart11 = WriterConfigFilter.ivPart12;
			WriterConfigFilter.ivPart12 = array5;
			byte[] array6 = WriterConfigFilter.ivPart13;
			WriterConfigFilter.ivPart13 = WriterConfigFilter.ivPart14;
			WriterConfigFilter.ivPart14 = array6;
			byte[] array7 = WriterConfigFilter.ivPart15;
			WriterConfigFilter.ivPart15 = WriterConfigFilter.ivPart16;
			WriterConfigFilter.ivPart16 = array7;
			byte[] array8 = WriterConfigFilter.ivPart17;
			WriterConfigFilter.ivPart17 = WriterConfigFilter.ivPart18;
			WriterConfigFilter.ivPart18 = array8;
			byte[] array9 = WriterConfigFilter.ivPart19;
			WriterConfigFilter.ivPart19 = WriterConfigFilter.ivPart9;
			WriterConfigFilter.ivPart9 = array9;
			WriterConfigFilter.ivPart9 = WriterConfigFilter.ivPart19;
			WriterConfigFilter.ivPart19 = array9;
			return array3;
		}

		internal static byte[] Encrypt(byte[] data)
		{
			byte[] result = null;
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			descryptoServiceProvider.Mode = CipherMode.ECB;
			descryptoServiceProvider.Padding = PaddingMode.PKCS7;
			descryptoServiceProvider.Key = WriterConfigFilter.GetKey();
			descryptoServiceProvider.IV = WriterConfigFilter.GetIV();
			MemoryStream memoryStream = new MemoryStream();
			using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
			{
				cryptoStream.Write(data, 0, data.Length);
				cryptoStream.FlushFinalBlock();
				result = memoryStream.ToArray();
			}
			return result;
		}

		internal static string EncryptString(string text)
		{
			return Convert.ToBase64String(WriterConfigFilter.Encrypt(Encoding.UTF8.GetBytes(text)));
		}

		internal static byte[] Decrypt(byte[] data)
		{
			byte[] result = null;
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			descryptoServiceProvider.Mode = CipherMode.ECB;
			descryptoServiceProvider.Padding = PaddingMode.PKCS7;
			descryptoServiceProvider.Key = WriterConfigFilter.GetKey();
			descryptoServiceProvider.IV = WriterConfigFilter.GetIV();
			MemoryStream memoryStream = new MemoryStream();
			using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
			{
				cryptoStream.Write(data, 0, data.Length);
				cryptoStream.FlushFinalBlock();
				result = memoryStream.ToArray();
			}
			return result;
		}

		internal static string DecryptString(string text)
		{
			return Encoding.UTF8.GetString(WriterConfigFilter.Decrypt(Convert.FromBase64String(text)));
		}

		internal static bool AssetVisitor()
		{
			return true;
		}

		internal static bool ValidateVisitor()
		{
			return false;
		}
	}
}
