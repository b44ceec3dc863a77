/*
 * Hosts a secondary window that shows a selected model in its own OpenGL view and passes nearly
 * every call to a CaptureWindowViewModel. The constructor sets the owner, window state and title,
 * builds the XAML tree, then creates the view model around the embedded GL control and makes it
 * the DataContext. Callers configure the window through the public setters and can call SaveImage.
 * Closing the window hides it, disposes the view model and then fires CloseCallBack.
 */
using System.Windows;
using System.Windows.Controls;
using MeshMapTool.util;
using MeshMapTool.viewmodel;
using MeshMapTool.model;
using System;

namespace MeshMapTool.view {
  /// <summary>
  /// CaptureWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class CaptureWindow : Window {

    // 依存関係プロパティの登録
    public static readonly DependencyProperty WindowTitleStringProperty =
      DependencyProperty.Register("WindowTitleString", typeof(string), typeof(CaptureWindow), new UIPropertyMetadata(null));

    private CaptureWindowViewModel viewModel;

    public event Action CloseCallBack;

    public string WindowTitleString
    {
      get { return (string)GetValue(WindowTitleStringProperty); }
      // Only assignments through this wrapper get the prefix, so assigning "A" stores "選択モデルウィンドウ
      // - A"; calling SetValue on the property directly stores the text unchanged.
      set { SetValue(WindowTitleStringProperty, string.Format("選択モデルウィンドウ - {0}",value)); }
    }

    public string OutputFilePath {
      get { return viewModel.OutputFilePath; }
      set { viewModel.OutputFilePath = value; }
    }

    public CaptureWindow(Window owner, string windowTitle, SelectModelInfo selectModelInfo, MeshVbo meshVbo, bool maximize, bool autoSave = false) {
      this.Owner = owner;

      this.WindowState = maximize ? WindowState.Maximized : WindowState.Normal;
      this.WindowTitleString = windowTitle;
      InitializeComponent();
      // This must follow InitializeComponent, because meshmapGlControl exists only once the XAML
      // tree is built.
      this.viewModel = new CaptureWindowViewModel(this, meshmapGlControl.GLControl, selectModelInfo, meshVbo, maximize, autoSave);
      this.DataContext = viewModel;

      this.Loaded += this.viewModel.Loaded;

      this.Closed += (s, e) => {
        this.WindowClose();
      };
    }

    public void InitView() {
      this.viewModel.InitView();
    }

    public System.Drawing.Size SaveImage() {
      return this.viewModel.SaveImage();
    }

    private void mnuViewVisibleAxis_Checked(object sender, RoutedEventArgs e) {
      // viewModel stays null until the constructor assigns it, so the ?. ignores check events
      // raised while the XAML loads.
      this.viewModel?.ChangeVisibleAxis(true);
    }
    private void mnuViewVisibleAxis_Unchecked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleAxis(false);
    }

    public void SetBeamSection(bool[] beamSection) {
      this.viewModel.EnableUpdateSectionButton(beamSection);
    }

    public void SetSelectModelCallBack(Action<string> callback) {
      // Uses +=, so each call adds another handler instead of replacing the previous one.
      this.viewModel.UpdateSelectModelCallBack += callback;
    }

    public void SetVisibleBackSide(bool ShowBackSide){
      this.viewModel.SetVisibleBackSide(ShowBackSide);
    }

    public void SetVisibleSelectFrame(bool showSelectFrame){
      this.viewModel.SetVisibleSelectFrame(showSelectFrame);
    }

    private void WindowClose() {
      this.Visibility = Visibility.Hidden;

      this.viewModel.Dispose();

      this.CloseCallBack?.Invoke();
    }

    private void WindowClose(object sender, System.Windows.RoutedEventArgs e) {
      this.WindowClose();
    }
  }
}
