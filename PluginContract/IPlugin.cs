namespace Plugin
{
    /// <summary>
    /// プラグインで実装するインターフェース（各ホストと各プラグインが参照する共通の契約）
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        string Description { get; }
        string PluginKey { get; }
        string Version { get; }
        string Run(string arg);
    }
}
