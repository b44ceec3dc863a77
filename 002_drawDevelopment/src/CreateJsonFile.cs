/*
 * Turns drawn blocks into one JSON file per block and one PNG per part section. For each BlockData
 * it prepares a Block folder and JSON path, then builds a Block whose PartsType list holds slabs,
 * beams and piles in that order. It copies the geodetic settings, sorts each parts type, writes
 * the JSON and then writes the images beside it. Part positions and section pixel rectangles come
 * from each element's DrawAreaBitmap polygons after flipping Y against CanvasHeight; real sizes
 * come from its world coordinates. ExportDirectoryPath must be set before CreateJson, or
 * getExportFilePath throws.
 */
using explodedLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace drawDevelopment
{
    /// <summary>
    /// 分解図jsonファイル作成クラス
    /// </summary>
    public class CreateJsonFile
    {
        /// <summary>
        /// Extension appended to every section image file name.
        /// </summary>
        string buzaiImageFileFormat = ".png";
        /// <summary>
        /// Length in pixels of the longer side of each section image; the other side is scaled to
        /// keep the real aspect ratio.
        /// </summary>
        int SECTIONIMAGE_MAXSIZE = 300;         // 部材区分画像ファイルの最大サイズ

        public string ExportDirectoryPath { get; set; }     // Jsonファイル出力先ディレクトリパス
        public FileReader.elementSortKey sortKey { get; set; }          // 部材連番の並び順
        /// <summary>
        /// The value getReverseDrawArea subtracts each bitmap Y from, so it must equal the height
        /// of the canvas the elements were drawn on.
        /// </summary>
        public int CanvasHeight { get; set; }
        public LatLon GeodeticOrigin { get; set; }
        public double GeodeticDirection { get; set; }
        /// <summary>
        /// When false, CreateJson copies only this flag to each Block and leaves the Block's origin
        /// and direction unset.
        /// </summary>
        public bool GeodeticValid { get; set; }

        /// <summary>
        /// 分解図の作図結果のデータ構造から、
        /// 分解図Jsonファイルの作成、配筋検図サービス連携Jsonファイルの出力を行う
        /// </summary>
        /// <param name="blockDataList"></param>
        public void CreateJson(List<BlockData> blockDataList)
        {
            try
            {
                // Blocks are handled in list order. An exception in one block leaves CreateJson,
                // so files from earlier blocks stay on disk and later blocks are skipped.
                for (int i = 0; i < blockDataList.Count; i++)  //ブロック数だけ繰り返し実行
                {
                    // 出力先フォルダパスを取得
                    BlockData currentBlockData = blockDataList[i];

                    // Called first so the block folder exists and any old JSON is removed before
                    // anything is written.
                    string filePath = getExportFilePath(currentBlockData.BlockNumber);

                    // Block型クラスの初期化
                    Block block = CreateBlock(currentBlockData);

                    // 図面原点の設定
                    block.GeodeticValid = GeodeticValid;
                    if (GeodeticValid)
                    {
                        block.GeodeticOrigin = GeodeticOrigin;
                        block.GeodeticDirection = GeodeticDirection;
                    }

                    // 各要素をソートして連番を設定
                    sortPartsInBlocks(block);

                    // ブロックをjson形式に変換
                    ExplodeJson explodeJson = new ExplodeJson();
                    // Parts are already sorted by sortPartsInBlocks when serialized; each block
                    // goes to its own file as a one-element array.
                    explodeJson.OutputJsonFile(new Block[] { block }, filePath);

                    // 要素ごとの外周位置を表す画像ファイルを出力
                    outputSectionImagefiles(block, filePath);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 要素ごとの外周位置を表す画像ファイル出力
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <param name="filePath"></param>
        private void outputSectionImagefiles(Block currentBlock, string filePath)
        {
            // Writes one image per section into the JSON file's folder, named by section.Filename
            // and sized by section.Width and Height from createBuzaiKubunObjects; the Bitmap
            // constructor needs both sizes to be positive.
            foreach (PartsType partsType in currentBlock.PartsType)
            {
                foreach (Buzai part in partsType.Parts)
                {
                    foreach (BuzaiKubun section in part.Sections)
                    {
                        // 作図領域範囲の矩形を持つビットマップを作成
                        Bitmap drawingbitmap = new Bitmap(section.Width, section.Height);
                        using (Graphics g = Graphics.FromImage(drawingbitmap))
                        {
                            g.FillRectangle(Brushes.White, 0, 0, section.Width, section.Height);
                        }
                        // Nothing but the white fill is drawn, so the saved image carries only its
                        // size and the result of this transparency step.
                        drawingbitmap.MakeTransparent();        // 透過色に設定

                        // ファイルに保存
                        string directory = Path.GetDirectoryName(filePath);
                        drawingbitmap.Save(Path.Combine(directory, section.Filename), ImageFormat.Png);
                        // Disposed per section because each Bitmap holds GDI+ resources.
                        drawingbitmap.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 要素を並べて連番を設定
        /// </summary>
        /// <param name="currentBlock"></param>
        private void sortPartsInBlocks(Block currentBlock)
        {
            foreach (PartsType parts in currentBlock.PartsType)
            {
                // Only desc passes false to SortParts; every other sortKey value passes true.
                if (sortKey == FileReader.elementSortKey.desc)
                {
                    parts.SortParts(false);
                }
                else
                {
                    parts.SortParts(true);
                }
            }
        }

        /// <summary>
        /// 確認画面のセットアップ時に確定したjsonファイルの出力先ディレクトリパスを取得
        /// ファイルの出力先フォルダ内にブロックごとの名称フォルダを作成する
        /// </summary>
        /// <param name="blockNumber"></param>
        /// <returns></returns>
        private string getExportFilePath(int blockNumber)
        {
            // Throws before touching the file system if no export directory was set.
            if (ExportDirectoryPath == null) { throw new Exception("出力先ディレクトリパスが設定されていません"); }

            // 各ブロックのフォルダを作成
            string exportDirectoryPath = Path.Combine(ExportDirectoryPath, "Block" + blockNumber);
            // With block number 3 the folder is Block3 under ExportDirectoryPath and the file is
            // BlockTree_3.json inside it; an existing folder is reused.
            if (!Directory.Exists(exportDirectoryPath))
            {
                Directory.CreateDirectory(exportDirectoryPath);
            }

            string path = Path.Combine(exportDirectoryPath, "BlockTree_" + blockNumber + ".json");
            // File.Delete does nothing when the file is absent. Any other failure is only written
            // to the console, and the path is still returned.
            try
            {
                // 既存ファイルを削除
                File.Delete(path);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return path;
        }

        /// <summary>
        /// ブロックの情報を格納したオブジェクトを作成
        /// </summary>
        /// <param name="currentBlockData"></param>
        /// <returns></returns>
        private Block CreateBlock(BlockData currentBlockData)
        {
            // ブロック番号、画像ファイル名を設定
            Block block = new Block(currentBlockData.BlockNumber);
            block.PileShape = currentBlockData.PileShape;
            block.Filename = currentBlockData.imageFileName;

            // ブロック領域の画像範囲を設定
            setBlockArea(currentBlockData, block);

            // スラブを格納
            createSlabObjects(currentBlockData, block);

            // 梁を格納
            createBeamObjects(currentBlockData, block);

            // 杭を格納
            createPileObjects(currentBlockData, block);

            // The three create calls above add the PartsType entries in the order slab, beam,
            // pile.
            return block;
        }

        /// <summary>
        /// ブロック領域の画像範囲を設定
        /// </summary>
        /// <param name="currentBlockData"></param>
        /// <param name="block"></param>
        private void setBlockArea(BlockData currentBlockData, Block block)
        {
            // The frame is added as left-top, right-top, right-bottom, left-bottom, taken directly
            // from BlockData without the Y flip applied to part coordinates.
            block.BlockArea.Add(currentBlockData.BlockFlameLeftTop);
            block.BlockArea.Add(new Point(currentBlockData.BlockFlameRightBottom.X, currentBlockData.BlockFlameLeftTop.Y));
            block.BlockArea.Add(currentBlockData.BlockFlameRightBottom);
            block.BlockArea.Add(new Point(currentBlockData.BlockFlameLeftTop.X, currentBlockData.BlockFlameRightBottom.Y));
        }

        /// <summary>
        /// 杭を格納
        /// </summary>
        /// <param name="currentBlockData"></param>
        /// <param name="block"></param>
        private void createPileObjects(BlockData currentBlockData, Block block)
        {
            // Each pile becomes one Buzai with a single section built from polygon 0 of its
            // drawing area.
            int partsTypeID = PartsType.PILE;
            PartsType partsType = new PartsType(partsTypeID);
            block.PartsType.Add(partsType);

            foreach (Element element in currentBlockData.DrawnPilesList)  //オブジェクト数だけ繰り返し実行
            {
                Buzai part = new Buzai(element.ElementNum);
                part.XIndex = element.XIndex;
                part.YIndex = element.YIndex;

                // Flipped once per element and shared by the position and section steps, so both
                // use the same coordinates.
                List<Point[]> reverseDrawAreaBitmap = getReverseDrawArea(element);

                // 表示位置の設定を作図結果から設定
                setBuzaiPosition(part, reverseDrawAreaBitmap);

                // The part is added before its sections exist; createBuzaiKubunObjects appends to
                // part.Sections afterwards.
                partsType.Parts.Add(part);

                int sectionNum = 1; // 杭はセクション数１固定
                createBuzaiKubunObjects(partsTypeID, element, part, sectionNum, reverseDrawAreaBitmap);
            }
        }

        /// <summary>
        /// 要素の表示位置を設定
        /// </summary>
        /// <param name="part"></param>
        /// <param name="reverseDrawAreaBitmap"></param>
        private void setBuzaiPosition(Buzai part, List<Point[]> reverseDrawAreaBitmap)
        {
            // The path keeps every polygon added so far, so each GetBounds already covers the
            // earlier ones; the result is the bounding box of all non-empty polygons.
            using (GraphicsPath graphicsPath = new GraphicsPath())
            {
                RectangleF drawAreaAllPolygons = new RectangleF();
                for (int polygonIndex = 0; polygonIndex < reverseDrawAreaBitmap.Count; polygonIndex++)
                {
                    // Empty polygons are skipped. If every polygon is empty, the rectangle stays
                    // zero and the part is placed at (0, 0).
                    if (reverseDrawAreaBitmap[polygonIndex].Count() == 0) { continue; }
                    graphicsPath.AddLines(reverseDrawAreaBitmap[polygonIndex].ToArray());
                    if (drawAreaAllPolygons.IsEmpty)
                    {
                        drawAreaAllPolygons = graphicsPath.GetBounds();
                    }
                    else
                    {
                        drawAreaAllPolygons = RectangleF.Union(drawAreaAllPolygons, graphicsPath.GetBounds());
                    }
                }
                // The centre of the combined bounds, truncated to int: X 100 with width 50 gives
                // part.X 125.
                part.X = (int)(drawAreaAllPolygons.X + drawAreaAllPolygons.Width / 2);
                part.Y = (int)(drawAreaAllPolygons.Y + drawAreaAllPolygons.Height / 2);
            }
        }

        /// <summary>
        /// Y反転した座標リストを生成
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private List<Point[]> getReverseDrawArea(Element element)
        {
            // Builds new arrays so element.DrawAreaBitmap is left unchanged. Polygon indexes are
            // kept, which createBuzaiKubunObjects relies on when it reads VectorList at the same
            // index.
            List<Point[]> reverseDrawAreaBitmap = new List<Point[]>();
            for (int index = 0; index < element.DrawAreaBitmap.Count; index++)
            {
                reverseDrawAreaBitmap.Add(new Point[element.DrawAreaBitmap[index].Length]);
                // Y becomes CanvasHeight − Y and X is unchanged: with CanvasHeight 1000, a point
                // at Y 250 moves to 750.
                for (int jindex = 0; jindex < element.DrawAreaBitmap[index].Length; jindex++)
                {
                    // Y軸反転
                    reverseDrawAreaBitmap[index][jindex] = new Point(element.DrawAreaBitmap[index][jindex].X, (CanvasHeight - element.DrawAreaBitmap[index][jindex].Y));
                }
            }

            return reverseDrawAreaBitmap;
        }


        /// <summary>
        /// 要素の区分リストを作成
        /// </summary>
        /// <param name="partsTypeID"></param>
        /// <param name="element"></param>
        /// <param name="part"></param>
        /// <param name="sectionNum"></param>
        /// <param name="reverseDrawAreaBitmap"></param>
        private void createBuzaiKubunObjects(int partsTypeID, Element element, Buzai part, int sectionNum, List<Point[]> reverseDrawAreaBitmap)
        {
            // Builds up to sectionNum sections. A section whose mapped polygon is empty is skipped
            // entirely, so part.Sections can hold fewer entries than sectionNum.
            for (int sectionIndex = 0; sectionIndex < sectionNum; sectionIndex++)
            {
                int drawAreaBitmapIndex = getDrawAreaIndex(sectionNum, sectionIndex);
                if (element.DrawAreaBitmap[drawAreaBitmapIndex].Count() <= 0) { continue; }

                BuzaiKubun section = new BuzaiKubun();

                // Beam sections get the suffix B, L or R and other types none, so a beam body
                // numbered 12 becomes 12B.png and slab 5 becomes 5.png.
                string sectionCode = getSectionCode(partsTypeID, sectionIndex);
                section.Filename = element.ElementNum + sectionCode + buzaiImageFileFormat;
                section.Section = BuzaiKubun.GetSectionName(partsTypeID, sectionIndex);

                using (GraphicsPath graphicsPathSection = new GraphicsPath())
                {
                    // 実寸長と面積を設定
                    if (sectionIndex == 0)
                    {
                        // 本体
                        graphicsPathSection.AddLines(element.ElementAreaWorld.ToArray());
                        // Real size is the bounding box of the unflipped world polygon
                        // ElementAreaWorld, which is also stored as WorldCoord.
                        section.RealWidth = (int)graphicsPathSection.GetBounds().Width;
                        section.RealHeight = (int)graphicsPathSection.GetBounds().Height;
                        section.WorldCoord = element.ElementAreaWorld;
                    }
                    else
                    {
                        // 袖部
                        string elementType = element.GetType().ToString();
                        // Matches the full runtime type name exactly, so subclasses of these types
                        // and any unlisted type leave RealWidth and RealHeight as the switch found
                        // them.
                        switch (elementType)
                        {
                            case "drawDevelopment.HorizontalBeam":
                                // Side sections read part.Sections[0], so they depend on the body
                                // section having been added first. Horizontal ones take the body
                                // width and BH as height; the vertical cases swap these roles.
                                section.RealWidth = part.Sections[0].RealWidth;
                                section.RealHeight = element.BH;
                                break;
                            case "drawDevelopment.HorizontalCornerEdge":
                                HorizontalCornerEdge horizontalCornerEdge = (HorizontalCornerEdge)element;
                                section.RealWidth = part.Sections[0].RealWidth;
                                // isMaedare switches the height from BH to BHM.
                                section.RealHeight = horizontalCornerEdge.isMaedare() ? horizontalCornerEdge.BHM : horizontalCornerEdge.BH;
                                break;
                            case "drawDevelopment.VerticalBeam":
                            case "drawDevelopment.VerticalCornerEdge":
                                section.RealHeight = part.Sections[0].RealHeight;
                                section.RealWidth = element.BH;
                                break;
                            case "drawDevelopment.PileHeadEdge":
                                PileHeadEdge pileHeadEdge = (PileHeadEdge)element;
                                // For PileHeadEdge, Left and Right facing take the body's width
                                // and any other direction takes the body's height.
                                if (pileHeadEdge.facingDirection == ElementSetter.elementDirection.Left ||
                                    pileHeadEdge.facingDirection == ElementSetter.elementDirection.Right)
                                {
                                    section.RealWidth = part.Sections[0].RealWidth;
                                    section.RealHeight = element.BH;
                                }
                                else
                                {
                                    section.RealHeight = part.Sections[0].RealHeight;
                                    section.RealWidth = element.BH;
                                }
                                break;
                            case "drawDevelopment.FloorBoadEdge":
                                FloorBoadEdge floorBoadEdge = (FloorBoadEdge)element;
                                // FloorBoadEdge is the reverse: Upward and Downward take the
                                // body's width, with BHM as height when isMaedare is true.
                                if (floorBoadEdge.facingDirection == ElementSetter.elementDirection.Upward ||
                                    floorBoadEdge.facingDirection == ElementSetter.elementDirection.Downward)
                                {
                                    section.RealWidth = part.Sections[0].RealWidth;
                                    section.RealHeight = floorBoadEdge.isMaedare() ? floorBoadEdge.BHM : floorBoadEdge.BH;
                                }
                                else
                                {
                                    section.RealHeight = part.Sections[0].RealHeight;
                                    section.RealWidth = element.BH;
                                }
                                break;
                        }
                    }

                    // 画像の描画領域を設定する
                    double maxRealSize = Math.Max(1, Math.Max(section.RealHeight, section.RealWidth));
                    // Scales the longer real side to SECTIONIMAGE_MAXSIZE, so real 6000×1500 gives
                    // 300×75. The floor of 1 on the divisor avoids dividing by zero when both
                    // sides are 0, which yields a 0×0 size.
                    section.Height = (int)(SECTIONIMAGE_MAXSIZE * section.RealHeight / maxRealSize);
                    section.Width = (int)(SECTIONIMAGE_MAXSIZE * section.RealWidth / maxRealSize);

                    // 要素の作図位置を設定
                    graphicsPathSection.Reset();
                    // The path is reset and reused for the flipped bitmap polygon, whose bounds
                    // become the section's pixel rectangle NetRect.
                    graphicsPathSection.AddLines(reverseDrawAreaBitmap[drawAreaBitmapIndex].ToArray());
                    section.NetRect.X = (int)graphicsPathSection.GetBounds().X;
                    section.NetRect.Y = (int)graphicsPathSection.GetBounds().Y;
                    section.NetRect.Width = (int)graphicsPathSection.GetBounds().Width;
                    section.NetRect.Height = (int)graphicsPathSection.GetBounds().Height;
                }

                // BitmapCoord gets its own list of the flipped points.
                section.BitmapCoord = new List<Point>(reverseDrawAreaBitmap[drawAreaBitmapIndex]);

                // The normal vector is read from VectorList at the same mapped index as the
                // polygon, not at sectionIndex.
                section.NormalVector3D.X = element.VectorList[drawAreaBitmapIndex].X;
                section.NormalVector3D.Y = element.VectorList[drawAreaBitmapIndex].Y;
                section.NormalVector3D.Z = element.VectorList[drawAreaBitmapIndex].Z;

                part.Sections.Add(section);
            }
        }

        /// <summary>
        /// [袖部付き梁]"上面の袖先端入隅線"と"左面の梁後面"が入れ替わっている
        /// </summary>
        /// <param name="sectionNum"></param>
        /// <param name="sectionIndex"></param>
        /// <returns></returns>
        private int getDrawAreaIndex(int sectionNum, int sectionIndex)
        {
            // For a three-section beam, section 0 reads polygon 1, section 1 reads polygon 0 and
            // section 2 reads polygon 2; any other sectionNum maps each index to itself.
            int index = sectionIndex;
            if (sectionNum == 3)
            {

                switch (sectionIndex)
                {
                    case 0:
                        index = 1;
                        break;
                    case 1:
                        index = 0;
                        break;
                    case 2:
                        index = 2;
                        break;
                }
            }

            return index;
        }

        /// <summary>
        /// ファイル名に添え字する区分コードを取得
        /// </summary>
        /// <param name="partsType"></param>
        /// <param name="sectionIndex"></param>
        /// <returns></returns>
        private string getSectionCode(int partsType, int sectionIndex)
        {
            // Only BEAM gets letters, so piles and slabs both get an empty code. A beam index
            // other than 1 or 2 gets B.
            string sectionCode = "";
            if (partsType == PartsType.BEAM)
            {
                if (sectionIndex == 1)
                    sectionCode = "L";
                else if (sectionIndex == 2)
                    sectionCode = "R";
                else
                    sectionCode = "B";
            }
            else if (partsType == PartsType.SLAB)
            {
                // ファイル名に区分名を添え字しない
            }

            return sectionCode;
        }

        /// <summary>
        /// 梁を格納
        /// </summary>
        /// <param name="currentBlockData"></param>
        /// <param name="block"></param>
        private void createBeamObjects(BlockData currentBlockData, Block block)
        {
            // Each beam becomes one Buzai with three sections, so its DrawAreaBitmap and
            // VectorList must each hold at least three entries.
            int partsTypeID = PartsType.BEAM;
            PartsType partsType = new PartsType(partsTypeID);
            block.PartsType.Add(partsType);

            foreach (Element element in currentBlockData.DrawnBeamsList)  //オブジェクト数だけ繰り返し実行
            {
                Buzai part = new Buzai(element.ElementNum);
                part.XIndex = element.XIndex;
                part.YIndex = element.YIndex;

                int sectionNum = 3; // 梁はセクション数３固定

                List<Point[]> reverseDrawAreaBitmap = getReverseDrawArea(element);

                // 表示位置の設定を作図結果から設定
                setBuzaiPosition(part, reverseDrawAreaBitmap);

                partsType.Parts.Add(part);

                createBuzaiKubunObjects(partsTypeID, element, part, sectionNum, reverseDrawAreaBitmap);
            }
        }

        /// <summary>
        /// スラブを格納
        /// </summary>
        /// <param name="currentBlockData"></param>
        /// <param name="block"></param>
        private void createSlabObjects(BlockData currentBlockData, Block block)
        {
            // Each element in DrawnBoadsList becomes one slab part with a single section from
            // polygon 0.
            int partsTypeID = PartsType.SLAB;
            PartsType partsType = new PartsType(partsTypeID);
            block.PartsType.Add(partsType);

            foreach (Element element in currentBlockData.DrawnBoadsList)  //オブジェクト数だけ繰り返し実行
            {
                Buzai part = new Buzai(element.ElementNum);
                part.XIndex = element.XIndex;
                part.YIndex = element.YIndex;

                int sectionNum = 1; // スラブはセクション数１固定

                List<Point[]> reverseDrawAreaBitmap = getReverseDrawArea(element);

                // 表示位置の設定を作図結果から設定
                setBuzaiPosition(part, reverseDrawAreaBitmap);

                partsType.Parts.Add(part);

                createBuzaiKubunObjects(partsTypeID, element, part, sectionNum, reverseDrawAreaBitmap);
            }
        }
    }
}
