/*
 * Dialog that shows a model's mesh, triangle and vertex counts as text.
 */
using System.Windows;
using System.Text;

namespace MeshMapTool.view {
  /// <summary>
  /// ModelInfoWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class ModelInfoWindow : Window {

    string MeshCountTitle = "メッシュ数";
    string TriangleCountTitle = "Triangle数";
    string VertexCountTitle = "頂点数";
    string Delimiter = "：";
    string NewLine = "\n";

    public ModelInfoWindow(Window owner, int meshCount, int triangleCount, int verticesCount) 
    {
      this.Owner = owner;
      InitializeComponent();

      // Builds three "label：value" lines joined by \n with no trailing newline, so counts 2, 10
      // and 30 give "メッシュ数：2\nTriangle数：10\n頂点数：30".
      StringBuilder sb = new StringBuilder();
      sb.Append(MeshCountTitle);
      sb.Append(Delimiter);
      sb.Append(meshCount);
      sb.Append(NewLine);
      sb.Append(TriangleCountTitle);
      sb.Append(Delimiter);
      sb.Append(triangleCount);
      sb.Append(NewLine);
      sb.Append(VertexCountTitle);
      sb.Append(Delimiter);
      sb.Append(verticesCount);

      this.textBox.Text = sb.ToString();
    }
  }
}
