/*
 * Implements the host's plugin interface with fixed description, name and key strings, a version
 * read from assembly metadata, and a Run method that ignores its argument.
 */
using System;

namespace DamageInputPlugin
{
    public class DamageInput : Plugin.IPlugin
    {
        #region プロパティ
        public string Description
        {
            get { return "変状情報の入力を行うプラグインが組み込まれています。"; }
        }

        public string Name
        {
            get { return "変状情報入力プラグイン（架空技術事務所　施設管理課）"; }
        }

        public string PluginKey
        {
            get { return "C9EB3A08-9BF7-4744-BFEC-CD6147F6AB9A"; }
        }

        public string Version
        {
            // The version comes from the assembly that contains this class, not from the host that
            // loads it.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        #endregion

        #region パブリック メソッド
        public string Run(string arg)
        {
            // The same "1" is returned for every argument, including null.
            return "1";
        }
        #endregion
    }
}
