/*
 * Draws deformation marks as rotated ellipses and fills the deformation table from image
 * recognition, a recognition map or a JSON file. For drawing, a row's center, size and angle
 * become an ellipse path through RotateEllipse. That path is moved into view coordinates by the
 * caller's matrix, or by a photo's offset and scale. It is then outlined with a red pen or filled
 * with one hatch per checked damage flag. The text and grid helpers draw labels and lattices
 * against the same matrices, one of them flipping Y. The import methods number new rows after a
 * given maximum, while Apply clears the table and numbers each inspection's marks from 1.
 */
using Newtonsoft.Json;
using recognizeDamageLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace FacilityInspection
{
    /// <summary>
    /// Stateless static helpers: each path these methods return belongs to the caller, who must
    /// dispose it.
    /// </summary>
    class DeformationUtils
    {
        /// <summary>
        /// 回転楕円のGraphicsPathを作る
        /// </summary>
        /// <param name="x">楕円中心X</param>
        /// <param name="y">楕円中心Y</param>
        /// <param name="width">楕円幅</param>
        /// <param name="height">楕円高さ</param>
        /// <param name="angle">回転角度</param>
        public static GraphicsPath RotateEllipse(int x, int y, int width, int height, int angle)
        {
            // The ellipse is first built in its own bounding box at the origin, so that the
            // transform below alone decides its position and rotation.
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(0, 0, width, height);

            // GDI+ matrix operations prepend by default, so points go through these steps in
            // reverse order: shift by half the size so the ellipse is centered on the origin,
            // rotate by the negated angle, then move to (x, y). Example: width 40, height 20,
            // center (100, 50): box (0,0)-(40,20) becomes (-20,-10)-(20,10), turns about its
            // center, and ends centered at (100, 50). Dividing by 2f keeps odd sizes exact, e.g.
            // 41 gives 20.5.
            Matrix mtx = new Matrix();
            mtx.Translate(x, y);
            mtx.Rotate(-angle);
            mtx.Translate(-width / 2f, -height / 2f);
            gp.Transform(mtx);
            // Transform writes the new coordinates into the path's points, so the matrix can be
            // disposed before the path is returned.
            mtx.Dispose();

            return gp;
        }

        /// <summary>
        /// 文字列描画（グラフィックの正逆対応版）
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void DrawString(Graphics graphics, string text, Font font, Brush brush, int x, int y)
        {
            // Graphics.Transform returns a copy, so the saved matrix is not changed by the
            // translate and scale below.
            Stack<Matrix> stack = new Stack<Matrix>();
            stack.Push(graphics.Transform);
            try
            {
                int gx = x;
                int gy = y;
                // Moves the origin to the text anchor in the current coordinate space, so the flip
                // below mirrors the text about that point and not about the page origin.
                graphics.TranslateTransform(gx, gy);
                // Undoes a vertically flipped (Y-up) surface for the text alone, so the glyphs
                // read upright while their anchor still follows the flipped coordinates.
                graphics.ScaleTransform(1, -1);
                graphics.DrawString(text, font, brush, 0, 0);
            }
            finally
            {
                // Restoring in finally keeps later drawing on the caller's transform even when
                // DrawString throws.
                graphics.Transform = stack.Pop();
            }
        }

        /// <summary>
        /// 文字列描画（マトリクス掛け済｜ｍ座標線形変換用）
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void DrawString(Graphics graphics, Matrix matrix, string text, Font font, Brush brush, int x, int y, Brush textBoundsBrush = null)
        {
            // Only the anchor point goes through the matrix; the Graphics keeps its transform, so
            // the text is neither rotated nor scaled with the data coordinates.
            using (var centerMatrix = new Matrix())
            {
                var points = new[] { new Point(x, y) };
                matrix.TransformPoints(points);

                // The text is centered on the transformed anchor by shifting it up and left by
                // half its measured size. Example: an anchor that maps to (200, 100) with text 60
                // by 20 gives a top-left corner of (170, 90). Points are integers, so the shift is
                // rounded to whole pixels.
                var textSize = graphics.MeasureString(text, font);

                centerMatrix.Translate(-textSize.Width / 2, -textSize.Height / 2);
                centerMatrix.TransformPoints(points);

                // 文字列を描画する四角のBrushが指定されている場合はfillRectangleして四角の枠を線で書く
                if (textBoundsBrush != null)
                {
                    // The box is filled and then outlined at the same place and size before the
                    // text is drawn, so the text sits on top of both.
                    using (var pen = new Pen(System.Drawing.Color.Black, 1))
                    {
                        graphics.FillRectangle(textBoundsBrush, points[0].X, points[0].Y, textSize.Width, textSize.Height);
                        graphics.DrawRectangle(pen, points[0].X, points[0].Y, textSize.Width, textSize.Height);
                    }
                }
                graphics.DrawString(text, font, brush, points[0]);
            }
        }

        /// <summary>
        /// Outline-only entry point; fill is false, so the flags pick only the pen's dash style.
        /// </summary>
        public static void DrawMarks(System.Drawing.Graphics graphics, System.Drawing.Drawing2D.Matrix matrix, Font font, InspectionDataSet.DeformationDataTableRow row, bool selected, bool outputToExcel)
        {
            DrawMarks(graphics, matrix, font, row, selected, false, outputToExcel);
        }

        /// <summary>
        /// Fill entry point; selected is passed as false because the fill pass never reads it.
        /// </summary>
        public static void FillMarks(Graphics graphics, Matrix matrix, Font font, InspectionDataSet.DeformationDataTableRow row, bool outputToExcel)
        {
            DrawMarks(graphics, matrix, font, row, false, true, outputToExcel);
        }

        /// <summary>
        /// Nothing is drawn when the row lacks any geometry column. The path is disposed after
        /// drawing because it was created here.
        /// </summary>
        protected static void DrawMarks(Graphics graphics, Matrix matrix, Font font, InspectionDataSet.DeformationDataTableRow row, bool selected, bool fill, bool outputToExcel)
        {
            var ellipse = DeformationPath(row);
            if (ellipse != null)
            {
                // Converts the row's coordinates into drawing coordinates using the caller's
                // matrix.
                ellipse.Transform(matrix);
                DrawMarks(graphics, row, selected, fill, outputToExcel, ellipse);
                ellipse.Dispose();
            }
        }

        /// <summary>
        /// Returns null unless all five geometry columns hold values. A path that is returned is
        /// untransformed and belongs to the caller.
        /// </summary>
        protected static GraphicsPath DeformationPath(InspectionDataSet.DeformationDataTableRow row)
        {
            if (
                (!row.IsCenterPositionXNull() && !row.IsCenterPositionYNull()
                && !row.IsSizeXNull() && !row.IsSizeYNull() && !row.IsAngleNull()))
            {
                var width = row.SizeX;
                var height = row.SizeY;
                var x = row.CenterPositionX;
                var y = row.CenterPositionY;
                var ellipse = DeformationUtils.RotateEllipse(x, y, width, height, row.Angle);
                return ellipse;
            }
            return null;
        }

        /// <summary>
        /// The table's order is the painting order in the fill pass, so later flags are painted
        /// over earlier ones. A null flag counts as unchecked.
        /// </summary>
        protected static void DrawMarks(Graphics graphics, InspectionDataSet.DeformationDataTableRow row, bool selected, bool fill, bool outputToExcel, GraphicsPath ellipse)
        {
            // Half-opaque alpha (128 of 255) for the white and light-yellow back colors, so marks
            // beneath stay partly visible.
            var alpha = 128;
            // ブラシのリスト（チェックが入っていればブラシを適用してください）
            var brushList = new[] {
                        new { Checked = (!row.IsCrackNull() && row.Crack)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.WideUpwardDiagonal, ForeColor = Color.LightBlue, BackColor = Color.Transparent, DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsSeparationNull() && row.Separation)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.Percent50, ForeColor = Color.Red, BackColor = Color.Transparent, DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsExposedNull() && row.Exposed)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.Cross, ForeColor = Color.Black, BackColor = Color.FromArgb(alpha, Color.White), DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsFreeLimeNull() && row.FreeLime)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.ZigZag, ForeColor = Color.Blue, BackColor = Color.FromArgb(alpha, Color.White), DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsLeakageNull() && row.Leakage)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.Sphere, ForeColor = Color.LightGreen, BackColor = Color.Transparent, DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsLiftingNull() && row.Lifting)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.Shingle, ForeColor = Color.LightPink, BackColor = Color.Transparent, DashStyle = DashStyle.Solid },
                        new { Checked = (!row.IsOtherNull() && row.Other)
                        , BrushStyle = typeof(SolidBrush), Style = HatchStyle.Percent05, ForeColor = Color.Transparent, BackColor = Color.Transparent, DashStyle = DashStyle.Dash },
                        new { Checked = (!row.IsRustLeachateNull() && row.RustLeachate)
                        , BrushStyle = typeof(HatchBrush), Style = HatchStyle.DottedDiamond, ForeColor = Color.Orange, BackColor = Color.FromArgb(alpha, Color.LightYellow), DashStyle = DashStyle.Solid },
                    };

            // ブラシで塗りつぶす処理
            // fill Trueの場合
            if (fill)
            {
                // Each checked flag paints its own layer over the same ellipse. The transparent or
                // half-transparent back colors let several patterns show together.
                foreach (var shape in brushList)
                {
                    if (shape.Checked)
                    {
                        // ブラシフォームがSolidBrushの場合
                        if (shape.BrushStyle == typeof(SolidBrush))
                        {
                            using (var brush = new SolidBrush(shape.ForeColor))
                            {
                                graphics.FillPath(brush, ellipse);
                            }
                        }
                        else
                        {
                            // The hatch pattern uses ForeColor for its lines and BackColor between
                            // them.
                            using (var brush = new HatchBrush(shape.Style, shape.ForeColor, shape.BackColor))
                            {
                                graphics.FillPath(brush, ellipse);
                            }
                        }
                    }
                }
            }
            // ブラシで塗りつぶしではない通常の変状の×印を表示させる処理
            else
            {
                // The Other entry is the only one with a non-solid style, and the table lists no
                // other.
                var dashStyle = DashStyle.Solid;
                foreach (var shape in brushList)
                {
                    // The first loop takes the last checked non-solid style. The second loop turns
                    // it back to Solid if any solid entry is checked. So the outline is dashed
                    // only when every checked flag is non-solid: Other alone gives Dash, while
                    // Other with Crack, or no flags at all, gives Solid.
                    if (shape.Checked && shape.DashStyle != DashStyle.Solid)
                    {
                        dashStyle = shape.DashStyle;
                    }
                }
                // ここでさらにDashStyle.Solidが優先される
                foreach (var shape in brushList)
                {
                    if (shape.Checked && shape.DashStyle == DashStyle.Solid)
                    {
                        dashStyle = DashStyle.Solid;
                    }
                }

                // 変状箇所のペン
                using (var penDash = new Pen(Color.Red, 2))
                using (var penSolid = new Pen(Color.Red, selected ? 4 : 2))
                {
                    // Only penDash receives the dash pattern; penSolid is always solid.
                    if (dashStyle != DashStyle.Solid)
                    {
                        penDash.DashStyle = dashStyle;
                    }
                    // Excel output always uses the 2-pixel dashable pen. Screen drawing uses the
                    // solid pen, 4 pixels wide when selected, so dashes show only in Excel output
                    // and the selection width only on screen.
                    if (outputToExcel)
                    {
                        graphics.DrawPath(penDash, ellipse);
                    }
                    else
                    {
                        graphics.DrawPath(penSolid, ellipse);
                    }
                }
            }
        }

        /// <summary>
        /// データ座標に合わせて変形させた変状楕円パスを作る
        /// </summary>
        /// <param name="row">変状箇所データ</param>
        /// <param name="netRow">写真毎の関連データ</param>
        /// <returns></returns>
        public static GraphicsPath DeformationPath(InspectionDataSet.DeformationDataTableRow row, NetDataSet.NetDataTableRow netRow)
        {
            // Maps a row's data coordinates onto a photo's area: scaling is prepended after the
            // translate, so points are scaled first and then offset. Example: Width 1000, NetWidth
            // 500, NetX 20 maps center x 400 to 200 and then to 220.
            using (var mtx = new Matrix())
            {
                // 線形変換された座標系が写真座標系に合うようにシフトしてスケーリングする
                mtx.Translate(netRow.NetX, netRow.NetY);
                // The float cast keeps the ratio fractional; integer division would give 0 for
                // 500/1000.
                var scaleX = (float)netRow.NetWidth / netRow.Width;
                var scaleY = (float)netRow.NetHeight / netRow.Height;
                mtx.Scale(scaleX, scaleY);

                // Returns null under the same conditions as the single-argument overload, with no
                // transform applied.
                var path = DeformationPath(row);
                if (path != null)
                {
                    path.Transform(mtx);
                }
                return path;
            }
        }

        /// <summary>
        /// 格子点矩形を描画（マトリクス掛け済｜ｍ座標線形変換用）
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="matrix"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="step"></param>
        public static void DrawGrid(Graphics graphics, Matrix matrix, Font font, Brush brush, int x, int y, int width, int height, int step)
        {
            // Lines start at x and y and step while below width and height, so no line is drawn at
            // x + width or y + height unless a step lands there; width 100 with step 25 gives
            // lines at 0, 25, 50 and 75. The step must be positive, because with zero the loops
            // never end. Each endpoint goes through the matrix separately, and the lines stay
            // straight because the transform is affine.
            for (int xx = 0; xx < width; xx += step)
            {
                var start = new Point(x + xx, y);
                var end = new Point(x + xx, y + height);
                var points = new Point[] { start, end };
                matrix.TransformPoints(points);
                graphics.DrawLine(Pens.Black, points[0], points[1]);
            }
            for (int yy = 0; yy < height; yy += step)
            {
                var start = new Point(x, y + yy);
                var end = new Point(x + width, y + yy);
                var points = new Point[] { start, end };
                matrix.TransformPoints(points);
                graphics.DrawLine(Pens.Black, points[0], points[1]);
            }

            // Each lattice point is labeled with its offset from (x, y), not with its absolute
            // coordinates.
            for (int xx = 0; xx < width; xx += step)
            {
                for (int yy = 0; yy < height; yy += step)
                {
                    var start = new Point(x + xx, y + yy);
                    var points = new Point[] { start };
                    matrix.TransformPoints(points);
                    graphics.DrawString($"{xx},{yy}", font, brush, points[0]);
                }
            }
        }

        /// <summary>
        /// 格子点矩形を描画
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="step"></param>
        public static void DrawGrid(Graphics graphics, Font font, Brush brush, int x, int y, int width, int height, int step)
        {
            // Same lattice as the matrix overload, drawn in the Graphics' current coordinates with
            // no point conversion.
            for (int xx = 0; xx < width; xx += step)
            {
                var start = new Point(x + xx, y);
                var end = new Point(x + xx, y + height);
                var points = new Point[] { start, end };
                graphics.DrawLine(Pens.Black, points[0], points[1]);
            }
            for (int yy = 0; yy < height; yy += step)
            {
                var start = new Point(x, y + yy);
                var end = new Point(x + width, y + yy);
                var points = new Point[] { start, end };
                graphics.DrawLine(Pens.Black, points[0], points[1]);
            }

            for (int xx = 0; xx < width; xx += step)
            {
                for (int yy = 0; yy < height; yy += step)
                {
                    var start = new Point(x + xx, y + yy);
                    var points = new Point[] { start };
                    graphics.DrawString($"{xx},{yy}", font, brush, points[0]);
                }
            }
        }

        /// <summary>
        /// 変状の認識処理を実行して、変状箇所データに追加する
        /// </summary>
        /// <param name="imagePath">変状の物体認識を実行するファイルの完全パス</param>
        /// <param name="maxNumber">対象ファイルの変状に割り当てられている最大番号</param>
        /// <param name="inspectionRow">対象点検箇所を指し示すrowクラスインスタンス</param>
        /// <param name="deformationDataTable">変状箇所の箇所テーブル</param>
        /// <returns></returns>
        public static int RecognizeDamageData(string imagePath, int maxNumber, InspectionDataSet.InspectionDataTableRow inspectionRow, InspectionDataSet.DeformationDataTableDataTable deformationDataTable)
        {
            // Returns 0 and adds nothing when the file does not exist.
            List<DamageEllipse> damageList = null;
            if (File.Exists(imagePath))
            {
                // The bitmap is disposed right after recognition, which releases the lock that
                // Image.FromFile keeps on the file.
                using (var bitmap = (Bitmap)Image.FromFile(imagePath))
                {
                    var recognizer = new RecognizeDamage
                    {
                        CannyT1 = Properties.Settings.Default.RecognizeCannyTL,
                        CannyT2 = Properties.Settings.Default.RecognizeCannyTH,
                        ValidRateMin = Properties.Settings.Default.RecognizeRateMin,
                        ValidRateMax = Properties.Settings.Default.RecognizeRateMax,
                        ComposeDamage = Properties.Settings.Default.ComposeDamage,
                    };
                    damageList = recognizer.GetDamageInfo(bitmap, true);
                    // 採番番号の開始番号をここで決める
                    var number = maxNumber + 1;
                    // New rows take numbers from maxNumber + 1 upward. Example: maxNumber 5 and
                    // three detected ellipses give numbers 6, 7 and 8, and the method returns 3.
                    // Damage flags are not set here.
                    foreach (var ellipse in damageList)
                    {
                        var deformationRow = deformationDataTable.NewDeformationDataTableRow();
                        deformationRow.Parts = inspectionRow.Parts;
                        deformationRow.Section = inspectionRow.Section;
                        deformationRow.Inspection = inspectionRow.Id;
                        deformationRow.Number = number++;
                        deformationRow.CenterPositionX = ellipse.CenterPositionX;
                        deformationRow.CenterPositionY = ellipse.CenterPositionY;
                        deformationRow.SizeX = ellipse.SizeX;
                        deformationRow.SizeY = ellipse.SizeY;
                        deformationRow.Angle = ellipse.Angle;
                        // Each row is added to the table as soon as it is filled, so the rows
                        // appear in detection order.
                        deformationRow.Table.Rows.Add(deformationRow);
                    }
                }
            }

            // The count equals the number of rows just added, because each detected ellipse gets
            // exactly one row.
            return damageList != null ? damageList.Count : 0;
        }

        /// <summary>
        /// 画像ファイル一覧毎の変状クラスのDictionaryについて、変状箇所データテーブルに画像ファイル毎の変状情報を入れ込む
        /// </summary>
        /// <param name="DamageListMap"></param>
        /// <param name="inspectionDataSet"></param>
        /// <returns></returns>
        public static void Apply(Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>> DamageListMap, InspectionDataSet inspectionDataSet)
        {
            // Map keys are matched to inspection rows by the pair of parts name and section name.
            // A key with no match adds nothing, and a key matching several inspection rows adds
            // its ellipses once for each match.
            var inspectionTable = inspectionDataSet.InspectionDataTable;
            var deformationTable = inspectionDataSet.DeformationDataTable;

            // 変状一覧毎に点検データをJoinしたものについて変状箇所データテーブルに保存する
            var inspectionKeys = from entry in DamageListMap
                                 join inspectionRow in inspectionTable.AsEnumerable()
                                 on
                                 new { Parts = entry.Key.PartsDataTableRow.Name, Section = entry.Key.SectionDataTableRow.Name }
                                 equals
                                 new { Parts = inspectionRow.PartsDataTableRow.Name, Section = inspectionRow.SectionDataTableRow.Name }
                                 select new { entry.Key, damageList = entry.Value, inspectionRow };

            // BeginLoadData suspends notifications, index upkeep and constraints during the bulk
            // add. EndLoadData in finally turns them back on even when an add throws.
            deformationTable.BeginLoadData();
            try
            {
                // テーブルを初期化する
                deformationTable.Clear();
                // ToList runs the lazy join here, after Clear. The join reads only the inspection
                // table, so the clearing does not change its result.
                inspectionKeys.ToList()
                    .ForEach(link =>
                    {
                        // Numbering restarts at 1 for each joined map entry and inspection row,
                        // not across the whole table.
                        var number = 1;
                        foreach (var ellipse in link.damageList)
                        {
                            // All eight damage flags start false and the trailing text column is
                            // set to an empty string. Any rows and flags that were in the table
                            // before Clear are lost.
                            deformationTable.AddDeformationDataTableRow(link.inspectionRow.PartsDataTableRow, link.inspectionRow.SectionDataTableRow, link.inspectionRow, number++, false, false, false, false, false, false, false, false, ellipse.CenterPositionX, ellipse.CenterPositionY, ellipse.SizeX, ellipse.SizeY, ellipse.Angle, String.Empty);
                        }
                    }
            );
            }
            finally
            {
                deformationTable.EndLoadData();
            }
        }

        /// <summary>
        /// Builds rows the same way as RecognizeDamageData, but reads the ellipses from a JSON file
        /// instead of running recognition.
        /// </summary>
        public static int ImportDamageData(string outsourcePath, int maxNumber, InspectionDataSet.InspectionDataTableRow inspectionRow, InspectionDataSet.DeformationDataTableDataTable deformationDataTable)
        {
            DeformationData deformationData = null;
            if (File.Exists(outsourcePath))
            {
                // Each henjyou entry carries its geometry under location, as centerX, centerY,
                // width, height and angle.
                deformationData = JsonConvert.DeserializeObject<DeformationData>(File.ReadAllText(outsourcePath));
                // 採番番号の開始番号をここで決める
                var number = maxNumber + 1;
                // Numbers continue from maxNumber + 1, one per entry, in the file's order.
                foreach (var data in deformationData.henjyou)
                {
                    var deformationRow = deformationDataTable.NewDeformationDataTableRow();
                    deformationRow.Parts = inspectionRow.Parts;
                    deformationRow.Section = inspectionRow.Section;
                    deformationRow.Inspection = inspectionRow.Id;
                    deformationRow.Number = number++;
                    deformationRow.CenterPositionX = data.location.centerX;
                    deformationRow.CenterPositionY = data.location.centerY;
                    deformationRow.SizeX = data.location.width;
                    deformationRow.SizeY = data.location.height;
                    deformationRow.Angle = data.location.angle;
                    deformationRow.Table.Rows.Add(deformationRow);
                }
            }

            // Returns the number of entries read, which matches the number of rows added, or 0
            // when the file does not exist.
            return deformationData != null ? deformationData.henjyou.Count : 0;
        }
    }
}
