/*
 * Implements the plugin interface. Run ignores its argument and returns the fixed string "1". The
 * description, display name and unique key are constant strings, and the version is read from the
 * assembly metadata.
 */
using System.Reflection;

namespace ElementExportPlugin
{
    /// <summary>
    /// D-Builderプラグインインターフェイスのサンプルクラス
    /// </summary>
    public class ElementExport : Plugin.IPlugin
    {
        /// <summary>
        /// 処理要求時に呼び出されるメソッド
        /// </summary>
        /// <param name="arg">処理の引数文字列</param>
        /// <returns>処理結果</returns>
        public string Run(string arg)
        {
            // The argument is never read, so every call returns "1" whatever it contains.
            return "1";
        }

        /// <summary>
        /// プラグインの説明
        /// </summary>
        public string Description
        {
            get
            {
                return "部材連携情報を出力するプラグインが組み込まれています。";
            }
        }

        /// <summary>
        /// プラグイン名
        /// </summary>
        public string Name
        {
            get
            {
                return "部材情報連携出力プラグイン（サンプル機関　サンプル局　サンプル部）";
            }
        }

        /// <summary>
        /// プラグインユニークキー
        /// （プラグインを区別する為のユニークキーで、GUIDが好ましい。）
        /// </summary>
        public string PluginKey
        {
            get
            {
                // This is a constant, so the key stays the same across builds and versions.
                return "D7CEDD46-83E6-43E6-BC49-A50909F51948";
            }
        }

        /// <summary>
        /// バージョン番号
        /// </summary>
        public string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
    }
}
