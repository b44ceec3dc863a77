/*
 * Renders one PNG plan image for each block in DrawnBlockList. DrawBlocks works out each block's
 * world rectangle from its pile extents and stores it in shared private fields. DrawElementsImage
 * then fits that rectangle inside the canvas margins and builds a world-to-bitmap matrix. It drops
 * elements whose numbers appear in UnDrawnNum, draws the rest in world units, optionally adds
 * their numbers in bitmap pixels, and saves the image in a folder for that block. The fitting step
 * overwrites ImageOffsetX and ImageOffsetY, so it has to run before the matrix is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace drawDevelopment
{    
    public class DrawShapes
    {
        public int CanvasWidth { get; set; }         // 展開図画像ファイル出力時の画像幅(px)
        public int CanvasHeight { get; set; }        // 展開図画像ファイル出力時の画像高さ(px)
        public int ImageOffsetX { get; set; }        // 展開図画像の縁から画面ごとの図画の床との隙間水平方向(px)
        public int ImageOffsetY { get; set; }        // 展開図画像の縁から画面ごとの図画の床との隙間垂直方向(px)
        /// <summary>
        /// Must be assigned before DrawBlocks is called; its foreach throws NullReferenceException
        /// when this is null, and an empty list writes no images.
        /// </summary>
        public List<BlockData> DrawnBlockList { get; set; }
        /// <summary>
        /// The constructor starts this as an empty list, so by default every element is drawn; each
        /// entry is compared by exact string equality with an element's ElementNum.
        /// </summary>
        public List<string> UnDrawnNum { get; set; }   // 配置が被っているので、展開図上には引き出し線無しで描かない部材番号
        public string ImageExportDirectory { get; set; }  // 展開図画像ファイルの出力先ディレクトリ
        private float WorldWidth;         // 引数により渡される展開図の幅(ワールド座標系)
        private float WorldHeight;        // 引数により渡される展開図の高さ(ワールド座標系)
        /// <summary>
        /// Bottom-left corner of the world rectangle; because setConvertsionMatrix flips Y, this
        /// point lands at the lower-left of the drawing area in the bitmap.
        /// </summary>
        private Point WorldOrigin;        // 構台の原点位置のポイント(ワールド座標系)

        public DrawShapes ()
        {
            UnDrawnNum = new List<string>();
        }

        /// <summary>
        /// 各ブロックの展開図を作成する
        /// </summary>
        /// <param name="elementNumDrawFlag">展開図上に部材番号を描くかどうか</param>
        public void DrawBlocks(bool elementNumDrawFlag)
        {
            // World size and origin are recomputed for each block before it is drawn, because
            // DrawElementsImage and the scaling step read these fields. The offsets are set back
            // to the configured margins for each block, as the scaling step widens one of them.
            int marginX = ImageOffsetX, marginY = ImageOffsetY;
            try {
                foreach (BlockData data in DrawnBlockList) {          // 描画結果をリセット。グリッド位置により展開図が重複していても、展開図上に名称を記入しないためList<>の位置判定を利用してブロック⇒部材という描画順序 
                    ImageOffsetX = marginX;
                    ImageOffsetY = marginY;
                    // Margin kept around the outermost pile centres; with BlockBW 300, BlockBH
                    // 100, BlockBWM 20 and BlockBHM 40 it is 150 + 300 + 20 + 40 = 510 on each
                    // side.
                    int TSKPileHeaderHalfLength = data.BlockBW / 2 + data.BlockBH * 3 + data.BlockBWM + data.BlockBHM;      // 基礎・キャップ部材
                    // Matches the shift that setAdjustedPilePosit adds per grid index (index × BH
                    // × 3); with 4 pile columns and BlockBH 100, the last column moves 3 × 300 =
                    // 900.
                    int PillarPilePitch = (data.PileColmnNumber - 1) * (data.BlockBH * 3);      // 杭の芯々間隔の合計
                    int BeamPilePitch = (data.PileRowNumber - 1) * (data.BlockBH * 3);
                    this.WorldWidth = data.PilePositXMax - data.PilePositXMin + PillarPilePitch + TSKPileHeaderHalfLength * 2;        // 杭の左右の余白真名板部分までを含めた幅
                    this.WorldHeight = data.PilePositYMax - data.PilePositYMin + BeamPilePitch + TSKPileHeaderHalfLength * 2;       // 杭の上下の余白真名板部分までを含めた高さ
                    // The origin sits one margin to the left of and below the smallest pile
                    // position, so the WorldWidth × WorldHeight rectangle drawn from here encloses
                    // every pile plus a margin on each side.
                    this.WorldOrigin = new Point(data.PilePositXMin - TSKPileHeaderHalfLength, data.PilePositYMin - TSKPileHeaderHalfLength);

                    this.DrawElementsImage(data, elementNumDrawFlag);
                }
            }
            catch (Exception e) {
                // Any failure ends the loop, so blocks after the failing one get no image file.
                throw e;
            }
        }

        /// <summary>
        /// 展開図をビットマップファイルとして出力する
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <param name="elementNumDrawFlag"></param>
        private void DrawElementsImage(BlockData currentBlock, bool elementNumDrawFlag)
        {
            if (WorldWidth <= 0 || WorldHeight <= 0)
            {
                throw new Exception("描画元データの幅、高さ(ワールド座標系)に正の値を設定してください");
            }

            // Index 0 holds the drawing-area height as a boxed int and index 1 the scale as a
            // boxed float; the unboxing casts below need exactly these types. This call also
            // rewrites ImageOffsetX or ImageOffsetY, which the matrix reads next.
            ArrayList calcValues = this.calScalingRatioAndOffsets();

            using (Matrix worldToBitmap = new Matrix())
            {
                using (Bitmap targetImage = new Bitmap(this.CanvasWidth, this.CanvasHeight))
                {
                    using (Graphics gTarget = Graphics.FromImage(targetImage))
                    {
                        using (Pen drawPen = new Pen(Color.Black, 1.0f))
                        {
                            this.setConvertsionMatrix((int)calcValues[0], (float)calcValues[1], worldToBitmap);
                            // Needs the finished matrix, so it must come after
                            // setConvertsionMatrix. It walks the unfiltered lists, so elements
                            // hidden by UnDrawnNum still have setBitmapPosit called on them.
                            setBitmapPositions(currentBlock, (float)calcValues[1], worldToBitmap);
                            currentBlock.DrawnBeamsList = this.getDrawnElements(currentBlock.BeamList);     // 層ごとの部材リスト
                            currentBlock.DrawnBoadsList = this.getDrawnElements(currentBlock.BoadList);
                            currentBlock.DrawnPilesList = this.getDrawnElements(currentBlock.PileHeadList);
                            // Merged in the order BeamList, BoadList, PileHeadList; shapes are
                            // painted in list order, so later ones draw over earlier ones.
                            List<Element> drawnElements = new List<Element>();
                            drawnElements.AddRange(currentBlock.DrawnBeamsList);
                            drawnElements.AddRange(currentBlock.DrawnBoadsList);
                            drawnElements.AddRange(currentBlock.DrawnPilesList);

                            // Filled in bitmap pixels before Transform is set, so the whole
                            // canvas, margins included, becomes white.
                            gTarget.FillRectangle(Brushes.White, 0,0,this.CanvasWidth, this.CanvasHeight); // 背景色白
                            gTarget.Transform = worldToBitmap;
                            
                            // Drawn through the transform, so this rectangle is given in world
                            // units and covers the fitted drawing area.
                            gTarget.FillRectangle(Brushes.White, this.WorldOrigin.X, this.WorldOrigin.Y, this.WorldWidth, this.WorldHeight);

                            this.drawElements(gTarget, drawPen, drawnElements);
                            if (elementNumDrawFlag)
                            {
                                // Must follow drawElements, because drawElementNum resets the
                                // transform and the numbers are then placed in bitmap pixels.
                                drawElementNum(gTarget, drawnElements);
                            }
                            
                            string exportFilePath = this.getImageExportPath(currentBlock);
                            targetImage.Save(exportFilePath, ImageFormat.Png);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 各部材のフロア床上の描画点をワールド座標からビットマップ座標に変換する
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <param name="scalingRatio"></param>
        /// <param name="worldToBitmap"></param>
        private void setBitmapPositions (BlockData currentBlock, float scalingRatio, Matrix worldToBitmap)
        {
            foreach (Element element in currentBlock.BeamList)
            {
                element.setBitmapPosit(worldToBitmap, scalingRatio);
            }
            foreach (Element element in currentBlock.BoadList)
            {
                element.setBitmapPosit(worldToBitmap, scalingRatio);
            }
            foreach (Element element in currentBlock.PileHeadList)
            {
                element.setBitmapPosit(worldToBitmap, scalingRatio);
            }
        }

        /// <summary>
        /// 各部材に対して、部材番号の描画を行う
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawnElements"></param>
        private static void drawElementNum(Graphics g, List<Element> drawnElements)
        {
            // With the world transform removed, whatever DrawElementNumber draws is placed in
            // pixels and is neither scaled nor flipped with the plan.
            g.ResetTransform();           // ビットマップ座標系に移る
            foreach(Element element in drawnElements)
            {
                if(element != null)
                {
                    element.DrawElementNumber(g);
                }
            }
        }

        /// <summary>
        /// 展開図画像ファイルの出力パスを決める
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <returns></returns>
        private string getImageExportPath(BlockData currentBlock)
        {
            if (ImageExportDirectory == null)
            {
                throw new Exception("展開図画像ファイルの出力先ディレクトリを設定してください");
            }
            // Each block gets its own subfolder; for example BlockNumber 3 gives
            // ImageExportDirectory\Block3\Image_3.png.
            string imageExportDir = Path.Combine(ImageExportDirectory, "Block" + currentBlock.BlockNumber);    // 画像の出力先ディレクトリパスを作成
            if (Directory.Exists(imageExportDir) == false)
            {
                Directory.CreateDirectory(imageExportDir);                                      // ディレクトリが存在しなかったら作成
            }
            // Also records the file name on the block as a side effect.
            currentBlock.imageFileName = "Image_" + currentBlock.BlockNumber + ".png";
            string exportFilePath = Path.Combine(imageExportDir, currentBlock.imageFileName);          // 展開図ファイル出力先パス
            try
            {
                // File.Delete does not throw when the file is absent, so the catch only sees
                // failures such as a locked file; the path is returned either way.
                File.Delete(exportFilePath);              // 同じファイル名存在のとき、展開図を描き変えても反映されずに古いファイルのまま残ってしまうのを防ぐ
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);                          // 主にはファイルを開いているときに、Deleteを実行すると例外が起きるが無視する
            }

            return exportFilePath;
        }

        /// <summary>
        /// 展開図上に部材を描く
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="drawnElements"></param>
        private void drawElements(Graphics g, Pen pen, List<Element> drawnElements)
        {
            // Every element draws with the same pen under the caller's world transform, so its
            // coordinates are in world units.
            foreach(Element element in drawnElements)
            {
                element.Draw(g, pen);
            }
        }

        /// <summary>
        /// 描画済の部材を取り出す(配置が被っているので図示せず、展開図上には引き出し線無しで部材番号を記入しない部材とあるので、
        /// 引数のElements から、これをList<UnDrawnNum>から除外する)
        /// </summary>
        /// <param name="Elements"></param>
        /// <returns></returns>
        private List<Element> getDrawnElements(List<Element> Elements)
        {
            // Keeps the input order; an empty UnDrawnNum returns every element, and a number
            // listed twice has the same effect as listing it once.
            List<Element> drawnElements = new List<Element>();
            foreach (Element element in Elements)
            {
                bool drawFlag = true;
                foreach (string num in UnDrawnNum)
                {
                    if (num == element.ElementNum)
                    {
                        drawFlag = false;
                    }                        
                }
                if (drawFlag) drawnElements.Add(element);
            }
            return drawnElements;
        }

        /// <summary>
        /// 万一設定した画像ピクセルの幅と高さの比が実際の図画の長さと異なったとき、外接するように、
        /// かつ布製図の端部から端部までが展開図画像の幅あるいは高さいずれかに接するよう、展開図領域（床に相当）の縮小率を算出する
        /// </summary>
        /// <returns></returns>
        private ArrayList calScalingRatioAndOffsets()
        {
            // These writes change ImageOffsetX and ImageOffsetY on the instance. DrawBlocks sets
            // them back to the configured margins before the next block.
            float worldAspect = this.WorldWidth / this.WorldHeight;

            // This is the room inside the margins; a 1000 × 800 canvas with offsets of 50 gives
            // 900 × 700, an aspect of about 1.286.
            int canvasDrawWidth = this.CanvasWidth - ImageOffsetX * 2;
            int canvasDrawHeight = this.CanvasHeight - ImageOffsetY * 2;
            float canvasAspectRatio = (float)canvasDrawWidth / canvasDrawHeight;
            // A 3000 × 4000 world (aspect 0.75) is relatively tall: the width becomes ceil(700 ×
            // 0.75) = 525 and ImageOffsetX = (1000 − 525) / 2 = 237 by integer division, which
            // centres it. Equal aspects change nothing.
            if (worldAspect < canvasAspectRatio)
            {          // 縦長の図形の場合
                canvasDrawWidth = (int)Math.Ceiling(canvasDrawHeight * worldAspect);
                ImageOffsetX = (this.CanvasWidth - canvasDrawWidth) / 2;
            }
            else if (worldAspect > canvasAspectRatio)
            {     // 横長の図形の場合
                // A relatively wide world keeps the full width and shrinks the height instead;
                // ImageOffsetY grows to centre it vertically.
                canvasDrawHeight = (int)Math.Ceiling(canvasDrawWidth / worldAspect);
                ImageOffsetY = (this.CanvasHeight - canvasDrawHeight) / 2;
            }
            // The scale comes from the width only; in the example it is 525 / 3000 = 0.175 pixels
            // per world unit.
            float scalingRatio = canvasDrawWidth / this.WorldWidth;        // 縮尺

            return new ArrayList { canvasDrawHeight, scalingRatio };        // 展開図の描画される領域（上記計算では床）の高さと、縮尺を返す
        }

        /// <summary>
        /// 変換行列を求める
        /// </summary>
        /// <param name="drawingHeight">フロア床領域（物理的な板のある部分とは限らない）の高さ</param>
        /// <param name="scalingRatio">縮尺</param>
        /// <param name="worldToBitmap">ワールド座標 から ビットマップ座標へ変換する行列</param>
        private void setConvertsionMatrix(int drawingHeight, float scalingRatio, Matrix worldToBitmap) {
            // GDI+ Matrix calls prepend by default, so points are transformed in the reverse order
            // of these calls: shift by −WorldOrigin, scale with Y negated, move down by
            // drawingHeight, then add the offsets. With origin (−500, −500), scale 0.1, height 400
            // and offsets (50, 20), world (−500, −500) maps to (50, 420) and world (1500, 3500)
            // maps to (250, 20). The matrix has to start as identity.
            worldToBitmap.Translate(ImageOffsetX, ImageOffsetY);
            worldToBitmap.Translate(0.0f, drawingHeight);           // Transformの向き気をつける。add or append
            worldToBitmap.Scale(scalingRatio, -1 * scalingRatio);
            worldToBitmap.Translate(-this.WorldOrigin.X, -this.WorldOrigin.Y);         // Transformの向きに気をつける。add or append
        }
    }
}
