/*
 * Supplies plugin metadata as fixed strings and the assembly's version, and a Run that ignores its
 * input.
 */
using System;
using System.Reflection;

namespace LinkagePlugin
{
    public class Linkage : Plugin.IPlugin
    {
        public string Description => "アプリ間で部材情報を相互切替して表示するプラグインが組み込まれています。";
        public string Name => "アプリ間相互切替プラグイン（架空庁　東方事務所　設備課）";
        public string PluginKey => "B615E842-6D20-49EA-B3C6-12478C1E93AE";
        /// <summary>
        /// Read from this assembly's metadata on every access.
        /// </summary>
        public string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Returns "1" whatever arg holds, including null.
        /// </summary>
        public string Run(string arg)
        {
            return "1";

        }

    }
}
