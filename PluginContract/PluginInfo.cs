using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Plugin
{
    /// <summary>
    /// プラグインに関する情報（実行ファイルの横の plugins フォルダから探す）
    /// </summary>
    public class PluginInfo
    {
        public string Location { get; }
        public string ClassName { get; }

        private PluginInfo(string location, string className)
        {
            Location = location;
            ClassName = className;
        }

        /// <summary>
        /// 有効なプラグインを探す
        /// </summary>
        public static PluginInfo[] FindPlugins()
        {
            var plugins = new List<PluginInfo>();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins");
            if (!Directory.Exists(folder))
            {
                return plugins.ToArray();
            }
            string ipluginName = typeof(IPlugin).FullName;
            foreach (string dll in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    Assembly asm = Assembly.LoadFrom(dll);
                    foreach (Type t in asm.GetTypes())
                    {
                        if (t.IsClass && t.IsPublic && !t.IsAbstract && t.GetInterface(ipluginName) != null)
                        {
                            plugins.Add(new PluginInfo(dll, t.FullName));
                        }
                    }
                }
                catch (Exception)
                {
                    // not a plug-in assembly
                }
            }
            return plugins.ToArray();
        }

        /// <summary>
        /// プラグインクラスのインスタンスを作成する
        /// </summary>
        public IPlugin CreateInstance()
        {
            try
            {
                Assembly asm = Assembly.LoadFrom(Location);
                return (IPlugin)asm.CreateInstance(ClassName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
