/*
 * Builds an inspection photo book from an xlsx template, with one sheet per part. OutputResults
 * orders the parts by ID, clones the template sheet named BASE once per part name and deletes
 * BASE. It then fills each clone through makeSheetPartsPhotoBook: header cells, enough 40-row
 * pages for the part's photos, and one photo per slot with six slots per page. Each photo is read
 * from the photo folder, shrunk to its slot of 10 rows by 12 columns, re-encoded as JPEG and
 * centered with a 30-pixel margin by addImage and its helpers. All four dictionaries must be set
 * before OutputResults; dicPartsID2Name decides which sheets exist.
 */
using System.Collections.Generic;

using System.Linq;

using ClosedXML.Excel;

using System;

using System.IO;

using System.Text.RegularExpressions;


using System.Drawing;

using System.Drawing.Imaging;

using ClosedXML.Excel.Drawings;

namespace XlsxExporterLibrary
{
    public class PhotoBookExporter
    {
        /// <summary>帳表ブロック番号</summary>
        public int BlockNumber {
            get;
            set;
        }

        /// <summary>部材ID→部材名 辞書</summary>
        public Dictionary<int,string> dicPartsID2Name
        {
            get;
            set;
        }

        /// <summary>部材名→点検要領レベル辞書</summary>
        public Dictionary<string, string> dicParts2Level
        {
            get;
            set;
        }

        /// <summary>部材名→点検員メモ辞書</summary>
        public Dictionary<string, string> dicParts2InspMemo
        {
            get;
            set;
        }

        /// <summary>部材名→写真ファイルパスの配列辞書</summary>
        public Dictionary<string, List<string>> dicParts2arPhotoFiles
        {
            get;
            set;
        }

        private string m_szTemplatefile;
        private string m_szOutputfile;
        /// <summary>
        /// Folder that photo file names are combined with; Path.Combine returns a file name
        /// unchanged if it is already rooted.
        /// </summary>
        private string m_szPhotoPath = string.Empty;

        // 定型項目セル座標
        static readonly int[] _cellPosRC_BlockNumber = { 7, 5 };
        static readonly int[] _cellPosRC_PartsName = { 7, 12 };
        static readonly int[] _cellPosRC_InspLevel = { 7, 20 };
        static readonly int[] _cellPosRC_InspMemo = { 8, 5 };
        // ファイル名チェック用正規表現
        const string _filenamePattern = @".+[.]xlsx$";
        // ひな形シート名
        const string _baseSheetName = "BASE";
        // ひな形シート内の写真配置範囲の行数
        const int _pageRowCount = 40;
        /// <summary>
        /// Together with _pageRowCount this spans rows 1-40 and columns 1-26; later pages are
        /// copies placed 40 rows lower.
        /// </summary>
        const int _pageColCount = 26;
        // １ページに配置する写真の数
        const int _pagePhotoCount = 6;
        // 写真配置枠の大きさ
        const int _phtoAreaWcols = 12;
        /// <summary>
        /// With the slot origins below, the slots tile rows 11-40 in two columns, 2-13 and 14-25.
        /// </summary>
        const int _phtoAreaHrows = 10;
        // 部位No.と写真配置範囲の座標の対応
        readonly Dictionary<int, int[]> dicPhtoAreaRC = new Dictionary<int, int[]>() {
                                                            {1, new int[]{11 , 2 } },
                                                            {2, new int[]{11 , 14} },
                                                            {3, new int[]{21 , 2 } },
                                                            {4, new int[]{21 , 14} },
                                                            {5, new int[]{31 , 2 } },
                                                            {6, new int[]{31 , 14} }
                                                        };
        /// <summary>
        /// Pixel margin added to both offsets in calcOffset; calcAreaPixcelSize takes 60 = 2 × 30
        /// off each dimension to match.
        /// </summary>
        const int EdgeOff = 30;

        public PhotoBookExporter(string szTemplatefile, string szOutputfile,string szPhotoPath)
        {
            m_szTemplatefile = szTemplatefile;
            m_szOutputfile = szOutputfile;
            m_szPhotoPath = szPhotoPath;
        }

        /// <summary>
        /// 点検写真帳の出力
        /// </summary>
        public void OutputResults()
        {
            try
            {
                checkFileNameExtension(m_szOutputfile);
                File.Delete(m_szOutputfile);

                FileAttributes attr = File.GetAttributes(m_szTemplatefile);
                checkFileNameExtension(m_szTemplatefile);

                using (XLWorkbook workbook = new XLWorkbook(m_szTemplatefile))
                {
                    // If BASE is missing, no sheets are made and the export fails before any part
                    // is written.
                    List<string> SheetNames = this.dicPartsID2Name.OrderBy(x => x.Key).Select(x => x.Value).ToList();

                    //部材名シート作成
                    if (!copySheetBase2SheetNames(workbook, SheetNames, _baseSheetName))
                    {
                        throw new Exception(m_szTemplatefile + "\r\nひな形シートの複製に失敗しました。");
                    }

                    SheetNames.ForEach(parts=>{
                                                // A missing level or memo becomes empty, and a
                                                // missing photo list becomes null, which gives a
                                                // sheet with headers but no photos.
                                                string szInspLevel = this.dicParts2Level.ContainsKey(parts) ? this.dicParts2Level[parts] : string.Empty;
                                                string szInspMemo = this.dicParts2InspMemo.ContainsKey(parts) ? this.dicParts2InspMemo[parts] : string.Empty;
                                                List<string> arPhotoFiles = this.dicParts2arPhotoFiles.ContainsKey(parts) ? this.dicParts2arPhotoFiles[parts] : null;
                                                if (!makeSheetPartsPhotoBook(workbook, parts, this.BlockNumber, szInspLevel, szInspMemo, arPhotoFiles))
                                                {
                                                    throw new Exception(parts + "\r\n写真帳出力で失敗しました。");
                                                }   
                                              });

           
                    // Saved only after every part sheet has succeeded.
                    workbook.SaveAs(m_szOutputfile);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private bool makeSheetPartsPhotoBook(XLWorkbook workbook, string szPartsName, int nBlockNumber, string szLevel, string szInspMemo, List<string> arPhotoFiles)
        {
            bool ret = false;
            IXLWorksheet ws;
            // Returns false if the clone is missing.
            if (workbook.Worksheets.TryGetWorksheet(szPartsName, out ws))
            {
                // The headers are written before the page copies below, so every copied page
                // carries them.
                ws.Cell(_cellPosRC_BlockNumber[0], _cellPosRC_BlockNumber[1]).SetValue(nBlockNumber);
                ws.Cell(_cellPosRC_PartsName[0], _cellPosRC_PartsName[1]).SetValue(szPartsName);
                ws.Cell(_cellPosRC_InspLevel[0], _cellPosRC_InspLevel[1]).SetValue(szLevel);
                ws.Cell(_cellPosRC_InspMemo[0], _cellPosRC_InspMemo[1]).SetValue(szInspMemo);

                int nDefaultPageCount = 1;
                // Page one's print area is added even when there are no photos.
                ws.PageSetup.PrintAreas.Add(1, 1, _pageRowCount, _pageColCount);

                if (arPhotoFiles == null || !arPhotoFiles.Any())
                {
                    ret = true;
                }
                else
                {// 写真配置開始
                    // ×6枚分のシートをひな形シートからコピー貼り付けしてページ数を確保
                    nDefaultPageCount = (arPhotoFiles.Count / _pagePhotoCount) + ((arPhotoFiles.Count % _pagePhotoCount == 0) ? 0 : 1);
                    // Pages needed is the photo count divided by 6, rounded up: 13 photos give 2 +
                    // 1 = 3, so pages 2 and 3 are copied to rows 41-80 and 81-120.
                    for (int nPageIdx = 2; nPageIdx <= nDefaultPageCount; nPageIdx++)
                    {
                        IXLRange r = ws.Range(1, 1, _pageRowCount, _pageColCount);
                        IXLRange newpage = ws.Range(_pageRowCount * (nPageIdx - 1) + 1, 1, _pageRowCount * nPageIdx, _pageColCount);
                        r.CopyTo(newpage);
                        for (int rowidx = 1; rowidx <= _pageRowCount; rowidx++)
                        {//新規行が高さ０扱いになるので、高さの調整
                            newpage.Row(rowidx).WorksheetRow().Height = r.Row(rowidx).WorksheetRow().Height;
                        }
                        // Each copied page gets its own print area.
                        ws.PageSetup.PrintAreas.Add(newpage.RangeAddress.ToString());
                    }


                    // nPageIdxAdjust counts completed pages, and nLocYidx is the slot from 1 to 6
                    // on the current page.
                    int nPageIdxAdjust = 0;
                    int nLocYidx = 1;

                    foreach (string pic in arPhotoFiles)
                    {
                        string szPicPath = Path.Combine(this.m_szPhotoPath, pic);
                        // The 8th photo lands on page 2, slot 2: rows 51-60, columns 14-25.
                        int[] arLocYX = this.dicPhtoAreaRC[nLocYidx];
                        int r1 = arLocYX[0] + nPageIdxAdjust * _pageRowCount;
                        int c1 = arLocYX[1];
                        int r2 = r1 + _phtoAreaHrows -1;
                        int c2 = c1 + _phtoAreaWcols -1;
                        // Photos are placed in list order; the loop stops at the first one that
                        // reports failure, and that result is returned.
                        ret = pastePhotoImage(ws, szPicPath, r1,c1,r2,c2,true);
                        if(!ret)
                        {
                            break;
                        }
                        nLocYidx++;
                        // After slot 6, the next photo moves to slot 1 of the next page.
                        if(nLocYidx > _pagePhotoCount)
                        {
                            nPageIdxAdjust++;
                            nLocYidx = 1;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same rule as in Exporter: the name must end in .xlsx, compared case-sensitively.
        /// </summary>
        private void checkFileNameExtension(string FileName)
        {            
            if(!Regex.IsMatch(FileName, _filenamePattern))
            {
                throw new ArgumentException(FileName+"\r\n出力先ファイルにはxlsxファイルを指定してください。");
            }
        }

        /// <summary>
        /// シートをコピー。Cell.Style.Fill.BackgroundColorの設定を反映可能
        /// </summary>
        private bool copySheetBase2SheetNames(XLWorkbook workbook, List<string> arSheetNames, string szBSheetName)
        {
            IXLWorksheet worksheet;
            bool ret = false;
            // If the base sheet is missing, nothing is copied and false is returned.
            if (workbook.Worksheets.TryGetWorksheet(szBSheetName, out worksheet))
            {
                arSheetNames.ForEach(pname=>
                                     {
                                         worksheet.CopyTo(workbook, pname);
                                     });
                // The base sheet is deleted after copying so it does not appear in the output.
                ret = true;

                //テンプレートなどの不要となるシートの削除
                workbook.Worksheets.Delete(szBSheetName);
            }

            return ret;
        }

        /// <summary>
        /// 指定パスの写真ファイルを位置座標に配置する
        /// </summary>
        private bool pastePhotoImage(IXLWorksheet worksheet, string szPathFile, int r1, int c1, int r2, int c2, bool isResizeBeforePasting)
        {
            bool ret = false;
            int[] imgPosit = new int[4] { r1, c1, r2, c2 };


            // A missing or unreadable photo throws here and ends the whole export.
            using (FileStream fs = new FileStream(szPathFile, FileMode.Open, FileAccess.Read))
            {
                Bitmap bmp = new Bitmap(fs);

                addImage(worksheet, bmp, imgPosit,isResizeBeforePasting);

                bmp.Dispose();
                GC.Collect();

                ret = true;
            }

            return ret;
        }

        private void addImage(IXLWorksheet worksheet, Bitmap pasteImg, int[] imgPosit,bool isResizeBeforePasting)
        {
            if (pasteImg == null)
            {
                return;
            }

            //イメージの貼り付け対象となる領域のピクセル数を取得
            int[] arLTCellSize;
            // area is the slot's pixel size minus the margins; arLTCellSize is the pixel size of
            // the slot's top-left cell, used below to turn offsets into cells.
            int[] area =  this.calcAreaPixcelSize(worksheet, imgPosit, out arLTCellSize);
            int rangeHeightPic = area[0];
            int rangeWidthPic = area[1];

            int imgHeightPic = pasteImg.Height;
            int imgWidthPic = pasteImg.Width;

            double dWRatio = 1.0;
            double dHRatio = 1.0;

            // Ratios only shrink: a photo smaller than the slot keeps ratio 1.
            if (rangeHeightPic < imgHeightPic)
            {
                //高さ基準の比(高さが小さいと小数)
                dHRatio = dHRatio * rangeHeightPic / imgHeightPic;
            }
            if (rangeWidthPic < imgWidthPic)
            {
                //横幅基準の比(横幅が小さいと小数)
                dWRatio = dWRatio * rangeWidthPic / imgWidthPic;
            }
            //小数の小さい方をとる
            double dRatio = (dWRatio < dHRatio) ? dWRatio : dHRatio;

            // Resizing bakes the shrink into the bitmap, so dRatio becomes 1 and the offsets use
            // the new size: a 1000x500 photo in a 400x250 slot gives ratios 0.4 and 0.5 and
            // becomes 400x200.
            if (isResizeBeforePasting)
            {
                imgWidthPic = (int)(dRatio * imgWidthPic);
                imgHeightPic = (int)(dRatio * imgHeightPic);

                Bitmap dstBmp = new Bitmap(pasteImg, imgWidthPic, imgHeightPic);
                pasteImg.Dispose();
                pasteImg = dstBmp;
                dRatio = 1.0;
            }


            //イメージの配置位置の左上に対応するセル内のオフセット値
            int[] OffsetXY = calcOffset(imgPosit, rangeHeightPic, rangeWidthPic, imgHeightPic, imgWidthPic, dRatio);
            //オフセット値セル「行」単位に換算する
            int nOffsetRows = OffsetXY[0] / arLTCellSize[0];
            int nOffsetCols = OffsetXY[1] / arLTCellSize[1];
            int nOffsetTop = OffsetXY[0] % arLTCellSize[0];
            int nOffsetLeft = OffsetXY[1] % arLTCellSize[1];

            //貼り付け用ビットマップをExcel Pictureオブジェクトに変換
            IXLPicture picture;
            if (isResizeBeforePasting)
            {//リサイズ後の方が処理速度が速い
                // The resized bitmap is re-encoded as JPEG in memory and handed to AddPicture.
                MemoryStream st = new MemoryStream();
                pasteImg.Save(st, ImageFormat.Jpeg);
                pasteImg.Dispose();
                picture = worksheet.AddPicture(st, XLPictureFormat.Jpeg);
                st.Dispose();
            }
            else
            {
                picture = worksheet.AddPicture(pasteImg);
            }

            //Picture配置
            picture.MoveTo(worksheet.Cell(imgPosit[0] + nOffsetRows, imgPosit[1] + nOffsetCols), nOffsetLeft, nOffsetTop);
            // After resizing dRatio is 1, so scaling only affects pictures that were not resized.
            picture.Scale(dRatio, false);
        }

        private int[] calcOffset(int[] imgPosit, int rangeHeightPic, int rangeWidthPic, int imgHeightPic, int imgWidthPic, double dRatio)
        {
            //Y方向オフセット
            int nOffsetY = EdgeOff;
            //X方向オフセット
            int nOffsetX = EdgeOff;

            // Centers the scaled picture and adds the 30-pixel margin: width 400 in a 400-wide
            // area gives X 30, and height 200 in a 250-high area gives Y 30 + 25 = 55.
            nOffsetY = nOffsetY + (rangeHeightPic - (int)(imgHeightPic * dRatio)) / 2;
            nOffsetX = nOffsetX + (rangeWidthPic - (int)(imgWidthPic * dRatio)) / 2;
            int[] ret = { nOffsetY, nOffsetX };

            return ret;
        }
        /// <summary>
        /// イメージの挿入を許可する範囲を計算
        /// </summary>
        private int[] calcAreaPixcelSize(IXLWorksheet worksheet, int[] imgPosit, out int[] arLTCellSize)
        {
            //セルのポイントサイズ取得
            arLTCellSize = this.convPointSize2PixcelSize(worksheet.Row(imgPosit[0]).Height, worksheet.Column(imgPosit[1]).Width);

            //イメージ領域(複数セルをマージした場合にも対応したいのでこの作り方)
            double resultHeight = 0;
            // Inclusive sum over the slot's rows; the columns below are summed the same way.
            for (int i = imgPosit[0]; i <= imgPosit[2]; i++)
            {
                resultHeight = resultHeight + worksheet.Row(i).Height;
            }

            double resultWidth = 0;
            for (int j = imgPosit[1]; j <= imgPosit[3]; j++)
            {
                resultWidth = resultWidth + worksheet.Column(j).Width;
            }

            //ポイントサイズをピクセルサイズへ変換
            int[] arPixSize = this.convPointSize2PixcelSize(resultHeight, resultWidth);
            //両端30ピクセルずつの余白を考慮して60を差し引く
            arPixSize[0] -= 60;
            arPixSize[1] -= 60;
            // Returned as {height, width}, the same order convPointSize2PixcelSize uses.
            return arPixSize;
        }

        /// <summary>
        /// ピクセルサイズへ変換し、[HEIGHT/WIDTH]の１つの配列に格納して返却する。<br/>
        /// indexの情報は格納順を毎度確認すること。
        /// </summary>
        private int[] convPointSize2PixcelSize(Double pointSizeH, Double pointSizeW)
        {
            // Point-to-pixel conversion factors taken against this template. The result is
            // returned in the order [height, width].
            int heightPic = (int)(pointSizeH * 260 / 200.99990);
            int widthPic = (int)(pointSizeW * 372 / 37.97250);

            return new int[2] { heightPic, widthPic };
        }


    }
}
