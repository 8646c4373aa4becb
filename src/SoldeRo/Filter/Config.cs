/*
 * Loads the client configuration file and turns it into plain text. The file holds Base64 Rijndael
 * ciphertext whose plaintext is itself Base64 of a length-prefixed GZip stream. ReadClientConfig
 * chains Decrypt then Decompress, and both CountEncodedConfigBytes and WriteEncodedConfig consume
 * its output. WriteEncodedConfig re-encodes the text with a one-byte-per-character table, frames
 * it with a length header and a trailer of Identifier bytes, and writes it to a file in the user's
 * Templates folder. File names and the decryption password come from the launch data on the Method
 * singleton, so that must be set before this class is touched.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using SoldeRo.Consumers.Parameter;
using System.Security.Cryptography;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Dictionaries;
using Launcher.Wrappers;
using SoldeRo.Consumers;

namespace SoldeRo.Filter
{
    class Config
    {
        /// <summary>
        /// Set once by the static constructor from the game path, a looked-up separator string and
        /// a file name taken from the launch data.
        /// </summary>
        public static string configFilePath ;
        private static Reader reader;

        public static string ReadClientConfig()
        {
            try
            {
                // Order matters: the file text is Base64 ciphertext, so it is decrypted first,
                // which yields the Base64 that Decompress expects. The final Replace swaps every
                // occurrence of one looked-up string for another.
                return Decompress(Decrypt(File.ReadAllText(configFilePath), Method.GetInstance().GetLaunchData().DeleteParameter)).Replace(ContextConsumer.smethod_0(25144), ContextConsumer.smethod_0(25146));
            }
            catch (Exception e)
            {
                // Any thrown failure, such as a missing file or bad Base64, is reported through
                // ShowError and becomes a null return.
                Method.GetInstance().ShowError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Computed once per Config instance at construction, by reading and decrypting the config
        /// file again.
        /// </summary>
        private int encodedLength = RepositoryReponseAnnotation.CountEncodedConfigBytes();

        public void WriteEncodedConfig()
        {
            var str = ReadClientConfig();
            if (str == null)
            {
                return;
            }
            int byteLength = str.Length;
            // The 144 extra bytes cover the 8-byte header, the 4 zero bytes, the 128 Identifier
            // bytes and the 4 trailer bytes around the text. The text part needs at most one byte
            // per character.
            byte[] byteArray = new byte[byteLength + 144];

            byte[] array = BitConverter.GetBytes(encodedLength);
            // The reversal and the copy in order 3, 2, 1, 0 cancel out, so the header holds
            // encodedLength in BitConverter's own byte order.
            Array.Reverse(array);

            byte[] contentLengthBytes = byteArray;
            contentLengthBytes[0] = array[3];
            contentLengthBytes[1] = array[2];
            contentLengthBytes[2] = array[1];
            contentLengthBytes[3] = array[0];
            // Bytes 4 to 7 are zero, and the encoded text starts at offset 8.
            byteArray[4] = 0x00;
            byteArray[5] = 0x00;
            byteArray[6] = 0x00;
            byteArray[7] = 0x00;
            int bytePosition = 8;
            // Uses the same table as CountEncodedConfigBytes, so the text bytes written here match
            // encodedLength when the config file is unchanged between the two reads.
            for (int i = 0; i < str.Length; i++)
            {
                var item = str[i];
                if (item == System.Convert.ToChar(13) ||
                    item == System.Convert.ToChar(10))
                {
                    byteArray[bytePosition] = 0xCC;
                    bytePosition++;

                    continue;
                }
                if (item == '@')
                {
                    byteArray[bytePosition] = 0xD2;
                    bytePosition++;

                    break;
                }
                switch (item)
                {
                    case ' ':
                        byteArray[bytePosition] = 0x92;
                        bytePosition++;

                        break;

                    case '-':
                        byteArray[bytePosition] = 0x8C;
                        bytePosition++;

                        break;

                    case '!':
                        byteArray[bytePosition] = 0x94;
                        bytePosition++;

                        break;

                    case '#':
                        byteArray[bytePosition] = 0x98;
                        bytePosition++;

                        // Skips the word after '#' and, through the outer loop's increment, the
                        // space that ends it.
                        for (i += 1; i < str.Length; i++)
                        {
                            if (str[i] == ' ')
                            {
                                break;
                            }
                        }

                        break;

                    case '[':
                        byteArray[bytePosition] = 0x68;
                        bytePosition++;

                        break;

                    case ']':
                        byteArray[bytePosition] = 0x6C;
                        bytePosition++;

                        break;

                    case '*':
                        byteArray[bytePosition] = 0x6E;
                        bytePosition++;

                        break;

                    case '0':
                        byteArray[bytePosition] = 0xB2;
                        bytePosition++;

                        break;

                    case '1':
                        byteArray[bytePosition] = 0xB4;
                        bytePosition++;

                        break;

                    case '2':
                        byteArray[bytePosition] = 0xB6;
                        bytePosition++;

                        break;

                    case '3':
                        byteArray[bytePosition] = 0xB8;
                        bytePosition++;

                        break;

                    case '4':
                        byteArray[bytePosition] = 0xBA;
                        bytePosition++;

                        break;

                    case '5':
                        byteArray[bytePosition] = 0xBC;
                        bytePosition++;

                        break;

                    case '6':
                        byteArray[bytePosition] = 0xBE;
                        bytePosition++;

                        break;

                    case '7':
                        byteArray[bytePosition] = 0xA0;
                        bytePosition++;

                        break;

                    case '8':
                        byteArray[bytePosition] = 0xA2;
                        bytePosition++;

                        break;

                    case '9':
                        byteArray[bytePosition] = 0xA4;
                        bytePosition++;

                        break;

                    case '<':
                        byteArray[bytePosition] = 0xAA;
                        bytePosition++;

                        break;

                    case '=':
                        byteArray[bytePosition] = 0xAC;
                        bytePosition++;

                        break;

                    case '>':
                        byteArray[bytePosition] = 0xAE;
                        bytePosition++;

                        break;
                }
            }

            // Four zero bytes terminate the encoded text.
            byteArray[bytePosition] = 0x00;
            bytePosition++;
            byteArray[bytePosition] = 0x00;
            bytePosition++;
            byteArray[bytePosition] = 0x00;
            bytePosition++;
            byteArray[bytePosition] = 0x00;
            bytePosition++;

            // Copies the first 128 bytes of Identifier.byte_0, which must be at least that long.
            for (int i = 0; i < 0x80; i++)
            {
                byteArray[bytePosition] = Identifier.byte_0[i];
                bytePosition++;
            }

            byteArray[bytePosition] = Identifier.byte_1;
            bytePosition++;

            byteArray[bytePosition] = Identifier.byte_2;
            bytePosition++;

            byteArray[bytePosition] = Identifier.byte_2;
            bytePosition++;

            byteArray[bytePosition] = Identifier.byte_4;
            bytePosition++;

            Console.WriteLine(ContextConsumer.smethod_0(25137) + bytePosition + ContextConsumer.smethod_0(25116) + byteLength + ContextConsumer.smethod_0(25319));

            // Writes only the first bytePosition bytes, not the whole buffer. FileMode.Create
            // replaces any existing file of the same name.
            var fs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.Templates) + ContextConsumer.smethod_0(25143) + Method.GetInstance().GetLaunchData().RemoveParameter.PostMethod, FileMode.Create);
            fs.Write(byteArray, 0, bytePosition);
            fs.Flush();
            fs.Close();

        }
        /// <summary>
        /// Expects a 4-byte uncompressed length in BitConverter order, followed by GZip data. The
        /// loop reads until the buffer is full or the stream ends, since one Read call may return
        /// fewer bytes. If the stream ends early, the remaining zero bytes are decoded too.
        /// Example: a prefix of 10 followed by compressed "key=value\n" yields exactly that text.
        /// </summary>
        public static string Decompress(string base64Text)
        {
            var dataByte = Convert.FromBase64String(base64Text);
            using (MemoryStream originalStream = new MemoryStream())
            {
                int length = BitConverter.ToInt32(dataByte, 0);
                // Copies everything after the length prefix so GZipStream starts at the compressed
                // data. Position is then reset to 0 before reading.
                originalStream.Write(dataByte, 4, dataByte.Length - 4);
                var buffer = new byte[length];
                originalStream.Position = 0;
                using (var decompressionStream = new System.IO.Compression.GZipStream(originalStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    int offset = 0, count;
                    while (offset < buffer.Length && (count = decompressionStream.Read(buffer, offset, buffer.Length - offset)) > 0)
                    {
                        offset += count;
                    }
                }
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
        }
        /// <summary>
        /// Derives a 32-byte key from the MD5 hash of the ASCII password. The 16 hash bytes are
        /// copied to offset 0 and again to offset 15. As a result, byte 15 ends up as hash[0],
        /// bytes 16 to 30 hold hash[1] to hash[15], and byte 31 stays zero. ECB mode needs no IV,
        /// and RijndaelManaged's default block size and padding apply.
        /// </summary>
        public static string Decrypt(string base64CipherText, string password)
        {
            RijndaelManaged rijn = new RijndaelManaged();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] key = new byte[32];
            byte[] hash = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(password));

            Array.Copy(hash, 0, key, 0, 16);
            Array.Copy(hash, 0, key, 15, 16);

            rijn.Key = key;
            rijn.Mode = CipherMode.ECB;

            ICryptoTransform cryptoTransform = rijn.CreateDecryptor();
            var encrypteData = Convert.FromBase64String(base64CipherText);
            // The result is decoded as ASCII, which suits the Base64 text that Decompress expects.
            return Encoding.ASCII.GetString(cryptoTransform.TransformFinalBlock(encrypteData, 0, encrypteData.Length));
        }
        static Config()
        {
            // Runs before the first use of any Config member and dereferences the launch data, so
            // null launch data makes class initialisation fail.
            configFilePath = Map.GetGamePath() + ContextConsumer.smethod_0(25313) + Method.GetInstance().GetLaunchData().RemoveParameter.PostMethod;
            reader = new Reader();
        }

        internal static bool PrintAttribute()
        {
            return true;
        }

        internal static bool RestartAttribute()
        {
            return false;
        }
    }
}
