/*
 * Shows the running executable's file version and the loaded plugin names, with the window itself
 * as the binding source.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Collections.Generic;

namespace MeshMapTool.view {
  public partial class HelpVersionWindow : Window {

    // 依存関係プロパティの登録
    public static readonly DependencyProperty FileVersionInfoProperty =
      DependencyProperty.Register("FileVersionInfo", typeof(System.Diagnostics.FileVersionInfo), typeof(HelpVersionWindow), new UIPropertyMetadata(null));

    public System.Diagnostics.FileVersionInfo FileVersionInfo {
      get { return (System.Diagnostics.FileVersionInfo)GetValue(FileVersionInfoProperty); }
      set { SetValue(FileVersionInfoProperty, value); }
    }

    public HelpVersionWindow(Window owner, List<String> pluginNames) {
      this.Owner = owner;

      InitializeComponent();

      // Element 0 of the command-line arguments is the program path, so the version read belongs
      // to the running executable.
      this.FileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.GetCommandLineArgs()[0]);

      pluginText = "";
      // An empty list yields only the notice text; otherwise each name is followed by CRLF, so
      // names A and B give "A\r\nB\r\n".
      if(pluginNames.Count == 0) {
        this.pluginText = "プラグインは設定されていません";
      }
      for (int i = 0; i < pluginNames.Count; i++) {
        this.pluginText += pluginNames[i] + "\r\n";
      }

      // 依存関係プロパティで「DataContext」を利用する場合に
      // 自クラス自身を指定する必要がある (pluginText は変更通知がないので設定後に指定する)
      this.DataContext = this;
    }

    public string pluginText
    {
      get;
      set;
    }
  }
}
