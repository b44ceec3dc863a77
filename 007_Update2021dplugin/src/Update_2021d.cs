/*
 * Implements the IPlugin contract with fixed text properties, a version read from the executing
 * assembly, and a Run method that ignores its argument.
 */
using System;
using Plugin;

namespace Update_2021d_plugin
{
    public class Update_2021d:IPlugin
    {
        public string Description
        {
            get
            {
                return "2021年度機能拡張プラグインが組み込まれています。";
            }
        }

        public string Name
        {
            get
            {
                return "2021年度機能拡張プラグイン（サンプル機関　東部支所　業務課）";
            }
        }

        public string PluginKey
        {
            get
            {
                return "3A7A7298-DBFC-4479-BDA0-90164103BFD5";
            }
        }

        public string Version
        {
            // Read from the assembly metadata on each call, so it follows the built assembly's
            // version.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string Run(string arg)
        {
            // arg is never read; every call returns "1".
            return "1";
        }
    }
}
