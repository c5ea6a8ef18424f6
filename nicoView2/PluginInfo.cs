/*
 * Finds plugin classes in DLLs and creates instances of them. FindPlugins walks a folder and its
 * subfolders for DLLs, skips excluded paths and names, and strips each file's Zone.Identifier
 * stream. It then loads each assembly and records every public, non-abstract class implementing
 * IPlugin as a path and class name pair. CreateInstance later loads the assembly again from the
 * stored path, instantiates the named class and attaches the host, so FindPlugins must run first
 * to supply the entries. Failures are logged to the console rather than thrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Trinet.Core.IO.Ntfs;

namespace nicoView2
{
    public class PluginInfo : IPluginInfo
    {
        /// <summary>
        /// プラグイン作成
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public valrodexPlugin2.IPlugin CreateInstance(valrodexPlugin2.IPluginHost host)
        {
            // Any failure ends in null after logging, including a class name that is not found:
            // CreateInstance then yields null and setting host throws. Callers must check the
            // result.
            try
            {
                valrodexPlugin2.IPlugin p;
                Assembly asm = Assembly.LoadFrom(_location);
                p = (valrodexPlugin2.IPlugin)asm.CreateInstance(_classname);
                p.host = host;
                return p;
            }
            catch (Exception e)
            {
                Console.WriteLine("path={0} error={1}",_location, e.Message);
            }
            return null;
        }
        private string _location;
        /// <summary>
        /// プラグインクラス名
        /// </summary>
        public string ClassName
        {
            get
            {
                return _classname;
            }
        }
        private string _classname;
        /// <summary>
        /// プラグインロケーション
        /// </summary>
        public string Location
        {
            get
            {
                return _location;
            }
        }
        /// <summary>
        /// プラグイン作成
        /// </summary>
        /// <param name="path"></param>
        /// <param name="cls"></param>
        public PluginInfo(string path, string cls)
        {
            _location = path;
            _classname = cls;
        }
        /// <summary>
        /// プラグインを検索
        /// </summary>
        /// <param name="excludeDlls">除外するdll</param>
        /// <param name="folder">検索するフォルダ(.exeがあるフォルダから相対)</param>
        /// <returns>プラグイン</returns>
        public static PluginInfo[] FindPlugins(string[] excludeDlls,string folder)
        {
            var list = new ArrayList();
            string pluginInterfaceName = typeof(valrodexPlugin2.IPlugin).FullName;
            // A missing folder is created and an empty array returned without scanning.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
                return new PluginInfo[] {};
            }
            var files = Directory.GetFiles(folder, "*.dll", SearchOption.AllDirectories);
            const string ZoneIdentifierStream = @"Zone.Identifier";                                    // 削除対象の代替ストリームの名称
            // Paths are skipped by case-sensitive substring or prefix match, before the exclusion
            // by file name below.
            foreach (var s in files.Where(c=>!c.Contains(@"valrodex2nplugin\plugins") && !c.Contains("ixnoRex.dll") && !c.StartsWith(Path.Combine(folder,"dll"))))
            { 
                if (Program.debugmode)
                {
                    Console.WriteLine("Start:{0}", Path.GetFileName(s));
                }

                try
                {
                    // Errors removing the stream are swallowed and loading still goes ahead.
                    try
                    {
                        // 代替ストリーム削除
                        if (FileSystem.AlternateDataStreamExists(s, ZoneIdentifierStream))
                        {
                            FileSystem.DeleteAlternateDataStream(s, ZoneIdentifierStream);
                        }
                    }
                    catch
                    {
                    }
                    var f = Path.GetFileName(s);
                    if (excludeDlls.Contains(f)) continue;
                    // The assembly stays loaded in the process even if it holds no plugin class.
                    Assembly asm = Assembly.LoadFrom(s);
                    bool isload = false;
                    // If type inspection throws, the error is swallowed and the DLL's remaining
                    // types are skipped.
                    try
                    {
                        foreach (var type in asm.GetTypes())
                        {
                            if (type.IsClass && type.IsPublic && type.IsAbstract == false && type.GetInterface(pluginInterfaceName) != null)
                            {
                                // One DLL can add several entries sharing the same path.
                                list.Add(new PluginInfo(s, type.FullName));
                                isload = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                    if (Program.debugmode)
                    {
                        Console.WriteLine("pluginLoad {0}", isload ? "ロードしました" : "ロードしてません");
                    }
                }
                catch(Exception ex)
                {
                    // Load failures, such as a DLL that is not a .NET assembly, are logged and the
                    // scan moves on to the next file.
                    Console.WriteLine(string.Format("(plugin loading)プラグインがメニューに表示されない場合このエラーが原因ですがプラグイン以外のファイルがある場合も出ます\n{0} : {1}\n{2}",s, ex.Message,ex.StackTrace));
                }
                
            }
            return (PluginInfo[])list.ToArray(typeof(PluginInfo));
        }
    }
}
