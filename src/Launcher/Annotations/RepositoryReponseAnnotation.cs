/*
 * Reads the decrypted client configuration text and counts how many bytes a one-byte-per-character
 * encoding of it would produce. It prints that count along with the text length and returns the
 * count. Each recognised character (CR, LF, space, '-', '!', '[', ']', '*', the digits, '<', '=',
 * '>') maps to one byte. Every other character is dropped, '#' also skips the word after it, and
 * '@' ends the scan. Config.WriteEncodedConfig uses the same table and writes this count into its
 * header, so the two tables must change together.
 */
using System;
using SoldeRo.Filter;
using SoldeRo.Consumers;

namespace Launcher.Annotations
{
    class RepositoryReponseAnnotation
    {
        /// <summary>
        /// Returns 0 when the config cannot be read. Worked example: "#ab 12@x" gives 0x98 for '#',
        /// skips "ab" and the space, then counts 0xB4, 0xB6 and 0xD2 for '1', '2' and '@', and
        /// stops, so the result is 4.
        /// </summary>
        public static int CountEncodedConfigBytes()
        {
            var str = Config.ReadClientConfig();
            if (str == null)
            {
                return 0;
            }

            int byteLength = str.Length;
            // Sized to the text length, which is enough because every character yields at most one
            // byte.
            byte[] byteArray = new byte[byteLength];
            int bytePosition = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Carriage return and line feed each produce a byte, so a CRLF line ending counts
                // as two.
                if (str[i] == System.Convert.ToChar(13) ||
                    str[i] == System.Convert.ToChar(10))
                {
                    byteArray[bytePosition] = 0xCC;
                    bytePosition++;

                    continue;
                }
                if (str[i] == '@')
                {
                    byteArray[bytePosition] = 0xD2;
                    bytePosition++;

                    // The marker byte is counted before the loop ends, so everything after the
                    // first '@' is ignored.
                    break;
                }
                // Characters with no case here, such as letters, fall through without writing or
                // counting anything.
                switch (str[i])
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
                        // Advances i to the next space, or to the end of the text. The outer
                        // loop's increment then steps past that space, so the word after '#' and
                        // its trailing space add nothing.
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

            // Prints the encoded count and the original text length, placed between three strings
            // looked up from ContextConsumer.
            Console.WriteLine(ContextConsumer.smethod_0(25315) + (bytePosition) + ContextConsumer.smethod_0(25329) + byteLength + ContextConsumer.smethod_0(25304));

            return bytePosition;
        }

        internal static bool MapAttribute()
        {
            return true;
        }

        internal static bool WriteAttribute()
        {
            return false;
        }
    }
}
