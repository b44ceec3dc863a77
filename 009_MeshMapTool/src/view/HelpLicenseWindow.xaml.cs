/*
 * Help window that loads the license text bundled as an application resource and shows it in a
 * text box.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.IO;

namespace MeshMapTool.view {
  /// <summary>
  /// HelpLicenseWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class HelpLicenseWindow : Window {
    public HelpLicenseWindow(Window owner) {
      this.Owner = owner;
      InitializeComponent();
      // Runs after InitializeComponent so that textBox exists when the text is assigned.
      ReadLicenseFile();
    }


    private void ReadLicenseFile() {
      Uri uri = new Uri("/resources/license.txt", UriKind.Relative);
      using (System.IO.StreamReader sr = new System.IO.StreamReader(Application.GetResourceStream(uri).Stream)) {
        this.textBox.Text = sr.ReadToEnd();
      }
    }
  }
}
