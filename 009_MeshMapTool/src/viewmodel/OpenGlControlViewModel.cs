/*
 * Draws a mesh into a WinForms GLControl through an orthographic camera that the mouse moves, and
 * can save the rendered view as a PNG. The constructor hooks the control's events. The mouse
 * handlers only change the camera state (center, rotation, scale, pan) and request a repaint, and
 * Paint runs Render and then swaps buffers. Render rebuilds the projection and modelview matrices
 * and keeps them in fields that ProjectRect reads, so saveImage renders before it projects the
 * selection box. The buffer objects come from outside through SetModel and SetSelectModel, and
 * Dispose only unhooks events and drops references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using MeshMapTool.util;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace MeshMapTool.viewmodel
{
    /// <summary>
    /// GLControl の描画: モデル(Vbo + 要素バッファ)、選択部分の強調、グリッド・ブロック情報・選択枠・座標軸と、
    /// マウスで回転(左)・移動(右/中)・拡大縮小(ホイール)するカメラ(平行投影)
    /// </summary>
    class OpenGlControlViewModel : ViewModelBase
    {
        private GLControl glControl;
        /// <summary>
        /// Set on the first Render, so the clear colour and depth test are configured once for this
        /// instance.
        /// </summary>
        private bool initialized;
        private bool disposed;

        private MeshVbo meshVbo;
        private MeshVboElement modelElement;
        private MeshVboElement selectElement;
        /// <summary>
        /// Stays empty until SetModel. Render joins it with selectBounds to size the depth range
        /// and the axes.
        /// </summary>
        private Rect3D modelBounds = Rect3D.Empty;
        private Rect3D selectBounds = Rect3D.Empty;
        // メッシュ毎のテクスチャ有無 (描画時に調べる)
        private Dictionary<int, bool> texturedMesh = new Dictionary<int, bool>();
        /// <summary>
        /// Applies only to the model pass. Render turns culling off before the overlay and lines.
        /// </summary>
        private bool enableCulling;

        // カメラ: 注視点、回転、拡大率(ピクセル/モデル単位)、画面上の移動量(ピクセル)
        private Vector3 center = Vector3.Zero;
        private Matrix4 rotation = Matrix4.Identity;
        private float scale = 1.0f;
        private Vector2 pan = Vector2.Zero;
        /// <summary>
        /// Written by every Render and read by ProjectRect. Until the first Render they hold
        /// default values.
        /// </summary>
        private Matrix4 projectionMatrix;
        private Matrix4 modelviewMatrix;
        /// <summary>
        /// Updated on every mouse down and move, so each move yields the delta since the previous
        /// event.
        /// </summary>
        private System.Drawing.Point lastMouse;

        private bool visibleAxis;
        private bool visibleSelectFrame;
        /// <summary>
        /// Only these two setters repaint. Changes to the grid and block-info properties below show
        /// on the next repaint.
        /// </summary>
        public bool VisibleAxis { get { return visibleAxis; } set { visibleAxis = value; Invalidate(); } }
        public bool VisibleSelectFrame { get { return visibleSelectFrame; } set { visibleSelectFrame = value; Invalidate(); } }
        public bool VisibleModelGrid { get; set; }
        public bool VisibleSelectedGrid { get; set; }
        public bool VisibleBlockInfo { get; set; }
        /// <summary>
        /// Each array is a polyline for DrawLines. A null list is skipped.
        /// </summary>
        public List<Point3D[]> ModelGridLines { get; set; }
        public List<Point3D[]> SelectedGridLines { get; set; }
        public List<Point3D[]> BlockInfoLines { get; set; }

        /// <summary>
        /// No GL calls happen here, so the control's context need not exist yet.
        /// </summary>
        public OpenGlControlViewModel(GLControl _glControl)
        {
            glControl = _glControl;
            glControl.Paint += GLControl_Paint;
            glControl.Resize += GLControl_Resize;
            glControl.MouseDown += GLControl_MouseDown;
            glControl.MouseMove += GLControl_MouseMove;
            glControl.MouseWheel += GLControl_MouseWheel;
        }

        // 後始末 (GL データは持ち主が解放する)。二度呼ばれても良い
        public override void Dispose()
        {
            // The flag makes a second call return at once and stops Invalidate and Paint
            // afterwards.
            if (disposed)
                return;
            disposed = true;
            glControl.Paint -= GLControl_Paint;
            glControl.Resize -= GLControl_Resize;
            glControl.MouseDown -= GLControl_MouseDown;
            glControl.MouseMove -= GLControl_MouseMove;
            glControl.MouseWheel -= GLControl_MouseWheel;
            // The GL buffers are not deleted here; only the references are released.
            meshVbo = null;
            modelElement = null;
            selectElement = null;
        }

        // GL コンテキストを有効にする (コンテキストがまだ・もう無ければ false)
        public bool MakeCurrent()
        {
            if (glControl.IsDisposed || glControl.Context == null)
                return false;
            glControl.MakeCurrent();
            return true;
        }

        public void Invalidate()
        {
            if (!disposed)
                glControl.Invalidate();
        }

        // 表示するモデル: 範囲、頂点バッファ、描く三角形
        public void SetModel(Rect3D bounds, MeshVbo _meshVbo, MeshVboElement elements)
        {
            modelBounds = bounds;
            // The selection bounds reset to the whole model, so an auto crop in saveImage frames
            // the whole model until SetSelectModel is called.
            selectBounds = bounds;
            meshVbo = _meshVbo;
            modelElement = elements;
            selectElement = null;
            // Cached flags are keyed by mesh key and may refer to the previous model's buffers.
            texturedMesh.Clear();
            Invalidate();
        }

        // 強調表示する選択部分
        public void SetSelectModel(Rect3D bounds, MeshVboElement elements)
        {
            selectBounds = bounds;
            selectElement = elements;
            Invalidate();
        }

        // 範囲全体が収まるように注視点と拡大率を決める (回転はそのまま)
        public void InitView(Rect3D bounds, bool invalidate)
        {
            if (bounds.IsEmpty)
                return;
            // Midpoint of each axis, e.g. X=2 with SizeX=4 gives 4.
            center = new Vector3((float)(bounds.X + bounds.SizeX / 2), (float)(bounds.Y + bounds.SizeY / 2), (float)(bounds.Z + bounds.SizeZ / 2));
            scale = OpenTKHelper.ZoomExtents(glControl, bounds);
            // Fallback so Render never divides by a zero or negative scale.
            if (scale <= 0)
                scale = 1.0f;
            pan = Vector2.Zero;
            if (invalidate)
                Invalidate();
        }

        // 回転のリセット (真上から見る)
        public void ResetRotation(bool invalidate)
        {
            rotation = Matrix4.Identity;
            if (invalidate)
                Invalidate();
        }

        // 面の正面(法線の向きから -normal 方向)を見るカメラ。maxSize が画面に収まる拡大率にする
        public void InitCaptureView(Point3D _center, Vector3D up, Vector3D normal, double maxSize, bool invalidate)
        {
            center = new Vector3((float)_center.X, (float)_center.Y, (float)_center.Z);
            pan = Vector2.Zero;
            // With the eye at the origin, LookAt gives a pure rotation that looks along -normal
            // with the given up direction, and center supplies the translation.
            rotation = Matrix4.LookAt(Vector3.Zero, new Vector3((float)-normal.X, (float)-normal.Y, (float)-normal.Z), new Vector3((float)up.X, (float)up.Y, (float)up.Z));
            double size = Math.Min(glControl.ClientSize.Width, glControl.ClientSize.Height);
            // e.g. a 800x600 client with maxSize 30 uses the shorter side, 600, so scale is 20
            // pixels per unit.
            scale = (0 < maxSize && 0 < size) ? (float)(size / maxSize) : 1.0f;
            if (invalidate)
                Invalidate();
        }

        // 裏面を描かない(カリング)かどうか
        public void SetEnableCulling(bool enable)
        {
            enableCulling = enable;
            Invalidate();
        }

        // 表示を PNG で保存し画像サイズを返す。auto の時は選択範囲が写る部分だけを切り出す
        public System.Drawing.Size saveImage(string path, bool auto)
        {
            // Returns Size.Empty when there is no path or context, or after Dispose.
            if (string.IsNullOrEmpty(path) || disposed || !MakeCurrent())
                return System.Drawing.Size.Empty;
            // Refreshes the matrices for ProjectRect and fills the buffer that ReadPixels reads
            // before the swap.
            Render();
            int width = glControl.ClientSize.Width;
            int height = glControl.ClientSize.Height;
            var rect = new Rectangle(0, 0, width, height);
            if (auto && !selectBounds.IsEmpty)
            {
                // Clips the projected box to the client area, e.g. (-10,50)-(300,400) in 640x480
                // becomes X 0, Y 50, 300x350.
                var selectRect = Rectangle.Intersect(rect, ProjectRect(selectBounds, width, height));
                if (0 < selectRect.Width && 0 < selectRect.Height)
                    rect = selectRect;
            }
            if (rect.Width <= 0 || rect.Height <= 0)
                return System.Drawing.Size.Empty;

            using (var bitmap = new Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, rect.Width, rect.Height), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                try
                {
                    // With 32-bit pixels every row is a multiple of 4 bytes, so GL rows match the
                    // bitmap stride with no padding.
                    GL.PixelStore(PixelStoreParameter.PackAlignment, 4);
                    // GL の行は下から上
                    GL.ReadPixels(rect.X, height - rect.Bottom, rect.Width, rect.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
                    OpenTKHelper.CheckError("saveImage - ReadPixels");
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                // Flips the rows so the saved image is top-down.
                bitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
                bitmap.Save(path, ImageFormat.Png);
                // Shows the frame that was rendered for the capture.
                glControl.SwapBuffers();
                return bitmap.Size;
            }
        }

        private void GLControl_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void GLControl_Paint(object sender, PaintEventArgs e)
        {
            if (disposed || !MakeCurrent())
                return;
            Render();
            glControl.SwapBuffers();
        }

        private void GLControl_MouseDown(object sender, MouseEventArgs e)
        {
            lastMouse = e.Location;
            // Focus lets the control receive the wheel events that drive zoom.
            glControl.Focus();
        }

        private void GLControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Deltas are taken on every move, even with no button down, so a drag never jumps from
            // an old position.
            float dx = e.X - lastMouse.X;
            float dy = e.Y - lastMouse.Y;
            lastMouse = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                // 画面の縦軸・横軸まわりに回す
                rotation = rotation * Matrix4.CreateRotationY(dx * 0.01f) * Matrix4.CreateRotationX(dy * 0.01f);
            }
            else if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
            {
                // Screen Y grows downward and GL Y upward, hence -dy. Pan is in pixels, and Render
                // divides it by scale.
                pan += new Vector2(dx, -dy);
            }
            else
            {
                return;
            }
            Invalidate();
        }

        private void GLControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // One 120-unit notch multiplies scale by 1.1 and -120 divides by 1.1. A 240 delta
            // gives 1.21.
            scale *= (float)Math.Pow(1.1, e.Delta / 120.0);
            Invalidate();
        }

        private void Render()
        {
            // このコンテキストの初期設定
            if (!initialized)
            {
                GL.ClearColor(Color.White);
                GL.Enable(EnableCap.DepthTest);
                initialized = true;
            }
            // At least 1 pixel keeps the viewport and halfWidth valid while the control is
            // minimized.
            int width = Math.Max(1, glControl.ClientSize.Width);
            int height = Math.Max(1, glControl.ClientSize.Height);
            GL.Viewport(0, 0, width, height);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            var bounds = modelBounds;
            bounds.Union(selectBounds);
            // Ten times the diagonal of the joined bounds, at least 10, e.g. a 3x4x0 box has
            // diagonal 5 and depth 50. With no bounds it is 1000.
            float depth = bounds.IsEmpty ? 1000.0f : (float)Math.Max(1.0, new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ).Length) * 10.0f;
            // Visible half-extent in model units, e.g. 800 pixels at scale 20 gives -20..20.
            float halfWidth = width / 2.0f / scale;
            float halfHeight = height / 2.0f / scale;
            projectionMatrix = Matrix4.CreateOrthographicOffCenter(-halfWidth, halfWidth, -halfHeight, halfHeight, -depth, depth);
            // OpenTK uses row vectors, so the leftmost matrix applies first: center moves to the
            // origin, then rotation, then pan converted to model units.
            modelviewMatrix = Matrix4.CreateTranslation(-center) * rotation * Matrix4.CreateTranslation(pan.X / scale, pan.Y / scale, 0);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref projectionMatrix);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref modelviewMatrix);

            if (enableCulling)
                GL.Enable(EnableCap.CullFace);
            else
                GL.Disable(EnableCap.CullFace);

            GL.Color4(0.8f, 0.8f, 0.8f, 1.0f);
            DrawElements(modelElement, true);
            // The overlay and lines are then drawn from both sides whatever the culling setting.
            GL.Disable(EnableCap.CullFace);

            if (selectElement != null)
            {
                // 選択部分は半透明の色を重ねる
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                // Lequal lets the overlay pass the depth test on the same triangles already drawn.
                // Less is restored afterwards for the lines.
                GL.DepthFunc(DepthFunction.Lequal);
                GL.Color4(1.0f, 0.4f, 0.0f, 0.4f);
                // Passing false keeps the overlay a flat translucent colour over any texture.
                DrawElements(selectElement, false);
                GL.DepthFunc(DepthFunction.Less);
                GL.Disable(EnableCap.Blend);
            }

            if (VisibleModelGrid)
                DrawLines(ModelGridLines, Color.Gray);
            if (VisibleSelectedGrid)
                DrawLines(SelectedGridLines, Color.DarkGreen);
            if (VisibleBlockInfo)
                DrawLines(BlockInfoLines, Color.Blue);
            if (VisibleSelectFrame && !selectBounds.IsEmpty)
                DrawLines(BoxLines(selectBounds), Color.Red);
            if (VisibleAxis)
            {
                // Half the largest extent of the bounds, at least 1.
                float length = bounds.IsEmpty ? 1.0f : (float)Math.Max(1.0, Math.Max(bounds.SizeX, Math.Max(bounds.SizeY, bounds.SizeZ)) / 2);
                DrawLines(new List<Point3D[]> { new[] { new Point3D(0, 0, 0), new Point3D(length, 0, 0) } }, Color.Red);
                DrawLines(new List<Point3D[]> { new[] { new Point3D(0, 0, 0), new Point3D(0, length, 0) } }, Color.Green);
                DrawLines(new List<Point3D[]> { new[] { new Point3D(0, 0, 0), new Point3D(0, 0, length) } }, Color.Blue);
            }
        }

        // 要素バッファ毎に三角形を描く。テクスチャはテクスチャ座標があるときだけ貼る
        private void DrawElements(MeshVboElement elements, bool textured)
        {
            if (meshVbo == null || elements == null)
                return;
            GL.EnableClientState(ArrayCap.VertexArray);
            foreach (var pair in elements.MapVboElement)
            {
                Vbo vbo;
                // Keys with no matching vertex buffer are skipped.
                if (!meshVbo.MapVbo.TryGetValue(pair.Key, out vbo))
                    continue;
                bool texture;
                // The GL query runs only for the first draw of each key. SetModel clears the
                // cache.
                if (!texturedMesh.TryGetValue(pair.Key, out texture))
                {
                    int texCoordsSize = 0;
                    GL.BindBuffer(BufferTarget.ArrayBuffer, vbo.TexCoordBufferID);
                    // A zero buffer size means the mesh has no texture coordinates.
                    GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out texCoordsSize);
                    // テクスチャのファイルが無いときの ModelTextureID は一度も結び付けられていない
                    texture = 0 < texCoordsSize && GL.IsTexture(vbo.ModelTextureID);
                    texturedMesh[pair.Key] = texture;
                }
                // The cached flag stays per mesh, and the caller can only switch texturing off.
                texture = texture && textured;
                if (texture)
                {
                    // White so the texture's own colours are not tinted by the grey model colour.
                    GL.Color4(1.0f, 1.0f, 1.0f, 1.0f);
                    GL.Enable(EnableCap.Texture2D);
                    GL.BindTexture(TextureTarget.Texture2D, vbo.ModelTextureID);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, vbo.TexCoordBufferID);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, 0, 0);
                }
                GL.BindBuffer(BufferTarget.ArrayBuffer, vbo.VertexBufferID);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, pair.Value.ElementBufferID);
                // Draws NumElements 32-bit indices from the bound element buffer as triangles.
                GL.DrawElements(PrimitiveType.Triangles, pair.Value.NumElements, DrawElementsType.UnsignedInt, 0);
                if (texture)
                {
                    GL.DisableClientState(ArrayCap.TextureCoordArray);
                    GL.BindTexture(TextureTarget.Texture2D, 0);
                    GL.Disable(EnableCap.Texture2D);
                }
            }
            // Unbinding keeps later immediate-mode line drawing from reading these buffers.
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.DisableClientState(ArrayCap.VertexArray);
            OpenTKHelper.CheckError("DrawElements");
        }

        // 各点列を折れ線で描く
        private static void DrawLines(List<Point3D[]> lines, Color color)
        {
            if (lines == null)
                return;
            GL.Color3(color);
            GL.Begin(PrimitiveType.Lines);
            foreach (var line in lines)
            {
                // Consecutive points form segments, e.g. a 5-point closed loop gives 4 segments,
                // and a 1-point array draws nothing.
                for (int i = 0; i + 1 < line.Length; i++)
                {
                    GL.Vertex3(line[i].X, line[i].Y, line[i].Z);
                    GL.Vertex3(line[i + 1].X, line[i + 1].Y, line[i + 1].Z);
                }
            }
            GL.End();
        }

        // 直方体の12辺
        private static List<Point3D[]> BoxLines(Rect3D b)
        {
            // Two closed rectangles at z0 and z1, each 5 points, plus 4 vertical edges make the 12
            // edges.
            double x0 = b.X, y0 = b.Y, z0 = b.Z, x1 = b.X + b.SizeX, y1 = b.Y + b.SizeY, z1 = b.Z + b.SizeZ;
            return new List<Point3D[]> {
                new[] { new Point3D(x0, y0, z0), new Point3D(x1, y0, z0), new Point3D(x1, y1, z0), new Point3D(x0, y1, z0), new Point3D(x0, y0, z0) },
                new[] { new Point3D(x0, y0, z1), new Point3D(x1, y0, z1), new Point3D(x1, y1, z1), new Point3D(x0, y1, z1), new Point3D(x0, y0, z1) },
                new[] { new Point3D(x0, y0, z0), new Point3D(x0, y0, z1) },
                new[] { new Point3D(x1, y0, z0), new Point3D(x1, y0, z1) },
                new[] { new Point3D(x1, y1, z0), new Point3D(x1, y1, z1) },
                new[] { new Point3D(x0, y1, z0), new Point3D(x0, y1, z1) },
            };
        }

        // 直方体が画面に写る矩形 (上が y=0 の画面座標)
        private Rectangle ProjectRect(Rect3D b, int width, int height)
        {
            // Same model-then-projection order that Render loads, with row vectors.
            var matrix = modelviewMatrix * projectionMatrix;
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                // Bits 0, 1 and 2 of i pick the low or high side on X, Y and Z, e.g. i=5 gives
                // (x1, y0, z1).
                var p = new Vector4((float)(b.X + ((i & 1) == 0 ? 0 : b.SizeX)), (float)(b.Y + ((i & 2) == 0 ? 0 : b.SizeY)), (float)(b.Z + ((i & 4) == 0 ? 0 : b.SizeZ)), 1.0f);
                p = Vector4.Transform(p, matrix);
                // Maps normalized -1..1 to pixels. Y is flipped so 0 is at the top, e.g. NDC y 0.5
                // with height 480 gives 120.
                float x = (p.X / p.W + 1) / 2 * width;
                float y = (1 - p.Y / p.W) / 2 * height;
                left = Math.Min(left, x);
                right = Math.Max(right, x);
                top = Math.Min(top, y);
                bottom = Math.Max(bottom, y);
            }
            // Floor and ceiling make the rectangle cover partly touched pixels.
            return Rectangle.FromLTRB((int)Math.Floor(left), (int)Math.Floor(top), (int)Math.Ceiling(right), (int)Math.Ceiling(bottom));
        }
    }
}
