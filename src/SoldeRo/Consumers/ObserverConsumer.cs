/*
 * Holds launcher-wide settings as static fields, all filled once by the static constructor on
 * first access to the class. They include numbers, colours, the application icon, strings obtained
 * from ContextConsumer.smethod_0, and the list of data download URLs. Most fields are readonly;
 * appIcon and bool_1 stay writable. instanceName is the key that ServiceConfigurationPool passes
 * to the process and pid-file helpers to detect a running copy.
 */
using System.Collections.Generic;
using System.Drawing;
using Launcher.Wrappers;
using SoldeRo.Properties;
using System.Windows.Forms;
using SoldeRo.Filter;
using Launcher.WindowTools;


using System.Web;
using System.IO.Compression;
using Launcher.Structs;

namespace SoldeRo.Consumers
{
    static class ObserverConsumer
    {
        internal static readonly int int_0;

        internal static readonly bool bool_0;

        internal static readonly string string_0;

        internal static readonly string instanceName;

        internal static Icon appIcon;

        internal static readonly Color disabledTextColor;

        internal static readonly int int_1;

        internal static readonly Color messageTextColor;

        internal static readonly string string_2;

        private static string dataBaseUrl;

        private static string dataFileId;

        internal static readonly List<string> dataUrls;

        internal static readonly string string_5;

        internal static bool bool_1;

        internal static readonly int int_2;

        internal static readonly int int_3;

        internal static readonly int int_4;

        internal static readonly int int_5;

        internal static readonly int int_6;

        internal static readonly int int_7;

        internal static readonly string string_6;

        internal static readonly string string_7;

        internal static readonly string string_8;

        internal static readonly string string_9;

        internal static readonly string[] string_10;

        internal static readonly string[] string_11;

        internal static readonly string[] string_12;
        /// <summary>
        /// Runs on the first access to any field. If Resources.AppIcon or a smethod_0 call throws
        /// here, the class fails to initialise and every later access throws as well.
        /// </summary>
        static ObserverConsumer()
        {
            // Evaluates to 622285958.
            int_0 = 1996334332 - 1374048374;
            bool_0 = false;
            string_0 = "샘플월드";
            instanceName = ContextConsumer.smethod_0(24637);
            appIcon = Resources.AppIcon();
            // Evaluates to RGB 100, 102, 116.
            disabledTextColor = System.Drawing.Color.FromArgb(32 + 68, 56 + 46, 116);
            // Evaluates to 2.
            int_1 = 3 - 3 + 2 - 2 + 2;
            // Evaluates to RGB 215, 176, 165.
            messageTextColor = System.Drawing.Color.FromArgb(196 + 19, 64 + 112, 197 - 32);
            string_2 = "REPLACE_WITH_SECRET_KEY";
            // An empty or missing DataBaseUrl setting falls back to the built-in base address. The
            // setting is read only once, here.
            dataBaseUrl = string.IsNullOrEmpty(Settings.Default.DataBaseUrl) ? "https://files.example/data/" : Settings.Default.DataBaseUrl;
            dataFileId = "222771067942";
            // Holds exactly one URL: the base address with the file id appended and no separator
            // added.
            dataUrls = new List<string>()
            {
                dataBaseUrl + dataFileId
            };
            string_5 = ContextConsumer.smethod_0(24631);
            bool_1 = false;
            int_2 = -1;
            // Copies int_2, so both fields are -1.
            int_3 = int_2;
            int_4 = 4;
            // Evaluates to 12.
            int_5 = 11 + 1;
            int_6 = 100;
            // Evaluates to 260.
            int_7 = 14 + 10 + 81 - 37 + 192;
            string_6 = ContextConsumer.smethod_0(24803);
            string_7 = ContextConsumer.smethod_0(24660);
            string_8 = ContextConsumer.smethod_0(24623);
            string_9 = ContextConsumer.smethod_0(24822);
            string_10 = new string[]
            {
        ContextConsumer.smethod_0(24772),
        ContextConsumer.smethod_0(24601),
        ContextConsumer.smethod_0(24596),
        ContextConsumer.smethod_0(24771),
        ContextConsumer.smethod_0(24804)
            };
            string_11 = new string[]
            {
        ContextConsumer.smethod_0(24578),
        ContextConsumer.smethod_0(24601),
        ContextConsumer.smethod_0(24596),
        ContextConsumer.smethod_0(24813),
        ContextConsumer.smethod_0(24811)
            };
            // Same entries as string_11, with smethod_0(24804) inserted before the last one.
            string_12 = new string[]
            {
        ContextConsumer.smethod_0(24578),
        ContextConsumer.smethod_0(24601),
        ContextConsumer.smethod_0(24596),
        ContextConsumer.smethod_0(24813),
        ContextConsumer.smethod_0(24804),
        ContextConsumer.smethod_0(24811)
            };
        }

        internal static bool ReadAttribute()
        {
            return true;
        }

        internal static bool CloneAttribute()
        {
            return false;
        }
    }
}
