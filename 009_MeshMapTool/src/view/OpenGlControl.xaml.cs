/*
 * WPF user control that embeds an OpenTK WinForms GLControl through a WindowsFormsHost and exposes
 * it as a dependency property for the view models to render into.
 */
using System.Windows;
using OpenTK.Graphics;

namespace MeshMapTool.view {
  /// <summary>
  /// OpenGlControl.xaml の相互作用ロジック
  /// </summary>
  public partial class OpenGlControl {
    public static readonly DependencyProperty GLControlProperty =
        DependencyProperty.Register("GLControl", typeof(OpenTK.GLControl), typeof(OpenGlControl), new PropertyMetadata());

    public OpenTK.GLControl GLControl {
      get => (OpenTK.GLControl)GetValue(GLControlProperty);
      set => SetValue(GLControlProperty, value);
    }

    /// <summary>
    /// このクラスの新しいインスタンスを初期化します。
    /// </summary>
    public OpenGlControl() {
      this.InitializeComponent();
      GLControl = new OpenTK.GLControl();
      // Fill docking keeps the GL surface sized to the host as the WPF layout changes.
      GLControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.windowsFormsHost.Child = GLControl;
    }
  }
}
