using System.Linq;
using System.Windows;
using MeshMapTool.view;

namespace MeshMapTool {
  /// <summary>
  /// App.xaml の相互作用ロジック
  /// </summary>
  public partial class App : Application {

    // ランチャーが渡す作業フォルダ (引数がなければ "")
    public static string WorkingFolder { get; private set; } = "";

    protected override void OnStartup(StartupEventArgs e) {
      base.OnStartup(e);
      if (e.Args.Length > 0) {
        WorkingFolder = e.Args[0];
      }

      // ライセンスが許可されないと MainWindow はコンストラクタ内で閉じる: その時は表示せず終了する
      this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
      MainWindow window = new MainWindow();
      // A window closed in its constructor is no longer listed in Windows, which is how a refused
      // licence is detected here.
      if (!this.Windows.OfType<Window>().Contains(window)) {
        this.Shutdown();
        return;
      }
      // Restored only after the check so that closing the main window ends the app.
      this.ShutdownMode = ShutdownMode.OnMainWindowClose;
      this.MainWindow = window;
      window.Show();
    }
  }
}
