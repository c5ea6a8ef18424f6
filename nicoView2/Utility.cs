/*
 * Extends GartaRex.Utility with the backup tool's path and two text reports for diagnostics. One
 * describes the user, running program, time, OS and runtime; the other lists an exception and each
 * inner exception in turn. Lines are separated by CRLF.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace nicoView2
{
    class Utility : GartaRex.Utility
    {
        /// <summary>
        /// バックアップに使うプログラムのパス
        /// </summary>
        public static string BACKUPUTIL = @"backup\valrodexCloudLink.exe";
        /// <summary>
        /// 環境情報の作成
        /// </summary>
        /// <returns>
        /// 環境情報
        /// User:
        /// Path:
        /// Time:
        /// OS:
        /// nicoView2:
        /// .net framework:"
        /// </returns>
        public static string MakeEnvironmentReport()
        {
            Assembly assembly;
            string location;
            string version;
            string product;

            assembly = Assembly.GetEntryAssembly();

            location = assembly.Location;
            version = assembly.GetName().Version.ToString();
            // Product stays empty when the entry assembly has no AssemblyProductAttribute, so that
            // line then starts with a colon.
            product = "";
            object[] att = assembly.GetCustomAttributes(
                typeof(AssemblyProductAttribute), false);
            if (att.Length > 0)
            {
                product = ((AssemblyProductAttribute)att[0]).Product;
            }
            return string.Format(
                "User:{0}\r\n" +
                "Path:{1}\r\n" +
                "Time:{2}\r\n" +
                "OS:{3}\r\n" +
                "{4}:{5}\r\n"+
                ".net framework:{6}",
                Environment.UserName, 
                location,
                GartaRex.Utility.GetNowTime(),
                Environment.OSVersion.ToString(),
                product, version ,
                Environment.Version.ToString());
        }
        /// <summary>
        /// 障害レポートの作成
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>"Name:\r\n" +
        /// "Message:\r\n" +
        /// "StackTrace:"
        /// </returns>
        public static string MakeExceptionReport(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // Walks from the outermost exception inward: one with a single inner exception gives
            // two blocks, outer first, and a null argument gives an empty string.
            while (ex != null)
            {
                sb.AppendFormat(
                    "Name:{0}\r\nMessage:{1}\r\nStackTrace:{2}\r\n",
                    ex.GetType().Name, ex.Message,
                    ex.StackTrace);

                ex = ex.InnerException;
            }
            return sb.ToString();
        }
    }
}
