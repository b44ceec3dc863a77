/*
 * Fills two sheets of an xlsx template with inspection results and pictures, and saves the
 * workbook under a new name. OutputResults validates both paths, deletes any existing output,
 * opens the template and hands one CellEditor to WriteHariSlab and then to WritePileHead. Each of
 * these looks up its sheet by a fixed name, writes its text list and places up to five images into
 * fixed cell areas. Image placement goes through addImage, which measures the area with
 * calcAreaSize, shrinks the picture to fit and positions it with calcOffset. The area arrays are
 * compared by reference in these helpers, so only the arrays held by the properties trigger their
 * special cases.
 */
using System.Collections.Generic;


using ClosedXML.Excel;

using System;

using System.IO;

using System.Text.RegularExpressions;


using System.Drawing;

using System.Drawing.Imaging;

using ClosedXML.Excel.Drawings;

namespace XlsxExporterLibrary
{
    public class Exporter
    {

        #region プロパティ

        public string Templatefile { get; set; }//テンプレートファイル(実行ファイルと同一フォルダ)

        public string Outputfile { get; set; }//出力ファイルのパス

        /// <summary>
        /// はり・スラブシート向け。テキスト情報一覧
        /// </summary>
        public List<ResultText> TextListHariSlab { get; private set; }
        /// <summary>
        /// 杭頭部位向け。テキスト情報一覧
        /// </summary>
        public List<ResultText> TextListPileHead { get; private set; }
        /// <summary>
        /// ７部図はり・スラブシートの位置座標の範囲
        /// </summary>
        private int[] UpperLeft { get; set; }
        /// <summary>
        /// Like UpperLeft, each area array is {start row, start column, end row, end column}, and
        /// pictures are anchored at the start cell.
        /// </summary>
        private int[] LowerLeft { get; set; }
        private int[] UpperRight { get; set; }
        private int[] LowerRight { get; set; }

        /// <summary>
        /// Legend area: addImage keeps the legend at native size, and calcOffset may center it
        /// horizontally.
        /// </summary>
        private int[] LegendPosit { get; set; }

        /// <summary>
        /// 杭頭部位・判定結果ブロックPictureOffset(左右) <br/>
        /// 評価区分の図情報は左方向にオフセットしない。
        /// </summary>
        int EdgeOff { get; set; }
        /// <summary>
        /// RightEdgeOff and CentorOff are pixel margins taken off area widths in calcAreaSize;
        /// EdgeOff also sets the starting offsets in calcOffset.
        /// </summary>
        int RightEdgeOff { get; set; }
        int CentorOff { get; set; }

        #region PictureBody情報用

        //７部図はり・スラブ図のMemoryStream
        public MemoryStream Henjo_HariSlab { get; set; }//変状図
        public MemoryStream EvaluationList_HariSlab { get; set; }//評価区分結果
        public MemoryStream HariPosition_HariSlab { get; set; }//はり・側梁位置図
        public MemoryStream SyobanPosition_HariSlab { get; set; }//床版位置図

        //杭頭部図のMemoryStream
        public MemoryStream Henjo_PileHead { get; set; }//変状図
        public MemoryStream PileHeadPosition_PileHead { get; set; }//杭頭部位図
        public MemoryStream EvaluationList_PileHead { get; set; }//評価区分結果

        /// <summary>
        /// 凡例図Bitmap(二つのシートで同一のBitmapを挿し込む。)
        /// </summary>
        public Bitmap LegendMap { get; set; }

        #endregion

        #region シート種別

        private enum SheetKind : byte
        {
            HariSlab = 1,
            PileHead = 2
        }
        
        #endregion
        #endregion

        /// <summary>
        /// ファイルのバリデーション用<br/>
        /// 拡張子.xlsx以外のファイルパスが指定されたらエラー
        /// </summary>
        string filenamePattern = @".+[.]xlsx$";

        /// <summary>
        /// Exporterコンストラクタ
        /// </summary>
        public Exporter()
        {
            Templatefile = null;
            Outputfile = null;
            TextListHariSlab = new List<ResultText>();
            TextListPileHead = new List<ResultText>();
            // Fixed template coordinates: rows 7-11 and 14-22, columns 13-17 on the left and 20-24
            // on the right, and the legend in columns 18-19 of rows 7-11.
            UpperLeft = new int[4] { 7, 13, 11, 17 };
            LowerLeft = new int[4] { 14, 13, 22, 17 };
            UpperRight = new int[4] { 7, 20, 11, 24 };
            LowerRight = new int[4] { 14, 20, 22, 24 };
            LegendPosit = new int[4] { 7, 18, 11, 19 };
            EdgeOff = 10;
            RightEdgeOff = 30;
            CentorOff = 30;
        }

        #region 出力メソッド

        /// <summary>
        /// 値を差し込んで新規エクセルへ出力
        /// </summary>
        public void OutputResults()
        {
            try
            {
                // The output is removed before the template is even read, so any later failure
                // leaves no output file; File.Delete does nothing when the file is absent.
                checkFileNameExtension(Outputfile);
                File.Delete(Outputfile);

                // Reading the attributes throws if the template is missing, before the workbook is
                // opened.
                FileAttributes attr = File.GetAttributes(Templatefile);
                checkFileNameExtension(Templatefile);

                using (var workbook = new XLWorkbook(Templatefile))
                {
                    // One editor serves both sheets, so its layout settings apply to each.
                    var editor = new CellEditor();

                    //はり・スラブシート書き込み
                    if(!WriteHariSlab(workbook, editor))
                    {
                        throw new Exception(Templatefile + "\r\n点検診断記録表（上部工（下面部（はり・スラブ）））シートが見つかりませんでした。");
                    }

                    //杭頭部位シート書き込み
                    if (!WritePileHead(workbook, editor))
                    {
                        throw new Exception(Templatefile + "\r\n点検診断記録表（上部工（下面部（杭頭部）））シートが見つかりませんでした。");
                    }

                    // Saving happens only after both sheets were found and written; the template
                    // file itself is not written to.
                    workbook.SaveAs(Outputfile);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// 渡されたファイルパスの拡張子があっていなければエラーを送出する
        /// </summary>
        private void checkFileNameExtension(string FileName)
        {            
            // The pattern needs at least one character before .xlsx and is case-sensitive, so a
            // name ending in .XLSX is rejected.
            if(!Regex.IsMatch(FileName, filenamePattern))
            {
                throw new ArgumentException(FileName+"\r\n出力先ファイルにはxlsxファイルを指定してください。");
            }
        }

        /// <summary>
        /// 列挙型のラベル情報からシートの名前を取得する。<br/>
        /// システム評価依頼時、はり・スラブと杭頭部位のファイルは、同一のテンプレートを利用すること
        /// </summary>
        /// <param name="kind">取得したいシート情報</param>
        /// <returns>シート名</returns>
        private string GetSheetName(SheetKind kind)
        {
            // Unknown kinds return an empty string.
            var value = "";
            switch (kind)
            {
                case SheetKind.HariSlab:
                    value = "点検診断記録表（上部工（下面部（はり・スラブ）））";
                    break;
                case SheetKind.PileHead:
                    value = "点検診断記録表（上部工（下面部（杭頭部）））";
                    break;
                default:
                    break;
            }
            return value;
        }

        #region はり・スラブシート、杭頭部位シート タブへの書き込み

        /// <summary>
        /// 7部図・評価区分結果シート テキスト書き込み＋画像の挿し込み
        /// </summary>
        private bool WriteHariSlab(XLWorkbook workbook, CellEditor cellEditor)
        {
            IXLWorksheet worksheet;//差し込むシート

            // A missing sheet returns false before anything is written, and OutputResults turns
            // that into an exception.
            if(!workbook.Worksheets.TryGetWorksheet(GetSheetName(SheetKind.HariSlab), out worksheet))
            {
                return false;
            }

            cellEditor.writeText(worksheet, this.TextListHariSlab);

            // addImage skips null streams, so any of these pictures may be left out.
            addImage(worksheet, Henjo_HariSlab, UpperLeft);
            addImage(worksheet, HariPosition_HariSlab, LowerLeft);
            addImage(worksheet, EvaluationList_HariSlab, UpperRight);
            addImage(worksheet, SyobanPosition_HariSlab, LowerRight); 
            // The same Bitmap is added to both sheets; the Bitmap overload does not dispose it.
            addImage(worksheet, LegendMap, LegendPosit);
            return true;
        }

        /// <summary>
        /// 杭頭部位シート テキスト書き込み＋画像の挿し込み
        /// </summary>
        private bool WritePileHead(XLWorkbook workbook, CellEditor cellEditor)
        {
            IXLWorksheet worksheet;//差し込むシート

            if (!workbook.Worksheets.TryGetWorksheet(GetSheetName(SheetKind.PileHead), out worksheet))
            {
                return false;
            }

            cellEditor.writeText(worksheet, this.TextListPileHead);

            // This sheet has no LowerRight image.
            addImage(worksheet, Henjo_PileHead, UpperLeft);
            addImage(worksheet, PileHeadPosition_PileHead, LowerLeft);
            addImage(worksheet, EvaluationList_PileHead, UpperRight);
            addImage(worksheet, LegendMap, LegendPosit);
            return true;
        }

        #endregion

        private void addImage(IXLWorksheet worksheet, MemoryStream resultStream, int[] imgPosit)
        {
            if(resultStream == null)
            {
                return;
            }

            using (Bitmap resultImg = new Bitmap(resultStream))
            {
                addImage(worksheet, resultImg, imgPosit);
            }
        }

        private void addImage(IXLWorksheet worksheet, Bitmap resultImg, int[] imgPosit)
        {
            //スロープ図のみ間違えて組んでいる時にここで落ちないように
            if (resultImg == null)
            {
                return;
            }

            //イメージの挿し込み範囲を計算
            double[] area = calcAreaSize(worksheet, imgPosit);
            // Both values are already pixels with the margins removed.
            double rangeHeightPic = area[0];//範囲総高さ
            double rangeWidthPic = area[1];//範囲総幅


            double imgHeight = resultImg.Height;//画像縦
            double imgWidth = resultImg.Width;//画像横

            //挿し込み範囲に対する挿し込む画像の割合
            double dWRatio = 1;
            double dHRatio = 1;

            //領域 ＜ 図 の時には領域 / 図 をかけて縮小する
            if (rangeHeightPic < imgHeight)
            {
                dHRatio = rangeHeightPic / imgHeight;//高さ基準の比(高さが・小さいと小数)
            }

            if (rangeWidthPic < imgWidth)
            {
                dWRatio = rangeWidthPic / imgWidth;//横幅基準の比(横幅が・小さいと小数)
            }

            double dRatio = 1;//dWRatio、dHRatioの比

            // This is a reference comparison: only the LegendPosit array itself skips this step,
            // so the legend keeps dRatio 1 and is placed at native size even when it is larger
            // than its area.
            if(imgPosit !=LegendPosit)
            {
                // Taking the smaller ratio keeps the aspect ratio: an area 400 wide and 200 high
                // for an image 800 wide and 200 high gives dWRatio 0.5 and dHRatio 1, so the image
                // is drawn at 0.5.
                dRatio = (dWRatio < dHRatio) ? dWRatio : dHRatio;//小数の小さい方をとる
            }


            //Y軸　： 挿し込み位置[0]行目基準のにおいて挿し込み画像の左上に対応するピクセル
            //X軸　： 挿し込み位置[1]列目基準のにおいて挿し込み画像の左上に対応するピクセル

            //左上基準のオフセット値を計算する
            int[] OffsetXY = calcOffset(imgPosit,rangeHeightPic, rangeWidthPic, imgHeight, imgWidth, dWRatio,dHRatio,dRatio);

            int nOffsetY = OffsetXY[0];//Y軸ピクセル
            int nOffsetX = OffsetXY[1];//X軸ピクセル


            //Picture配置
            var picture = worksheet.AddPicture(resultImg);
            // MoveTo takes the X offset before the Y offset, the reverse of the order calcOffset
            // returns.
            picture.MoveTo(worksheet.Cell(imgPosit[0], imgPosit[1]), nOffsetX, nOffsetY);
            picture.Scale(dRatio,false);
        }

        /// <summary>
        /// イメージの挿入位置の左上に対応するセル内のオフセット値を計算
        /// </summary>
        /// <param name="dWRatio">横幅基準の拡縮率小数値</param>
        /// <param name="dHRatio">高さ基準の拡縮率小数値</param>
        /// <param name="dRatio">縦横基準の拡縮率小数値(小さい方)</param>
        private int[] calcOffset(int[] imgPosit,double rangeHeightPic, double rangeWidthPic, double imgHeight, double imgWidth, double dWRatio, double dHRatio,double dRatio)
        {
            //Y方向オフセット
            int nOffsetY = EdgeOff;
            //X方向オフセット
            int nOffsetX = EdgeOff;

            //右側は左側方向は補正する領域幅分のピクセルを計算から除外
            if(imgPosit == UpperRight || imgPosit == LowerRight)
            {
                // Right-hand pictures start at the left edge of their anchor cell.
                nOffsetX = 0;
            }

            // When width limits the fit, or neither side needs shrinking (both ratios 1), the
            // picture is centered vertically: area height 200 and image height 100 at ratio 1 give
            // 10 + 100 / 2 = 60, using integer division.
            if (dWRatio <= dHRatio)
            {

                nOffsetY = nOffsetY + (int)(rangeHeightPic - (imgHeight * dRatio)) / 2;
            }
            else if(dWRatio >= dHRatio && imgPosit ==LegendPosit)
            {
                // Horizontal centering applies only to the legend, and only when height limits the
                // fit more than width does.
                nOffsetX = nOffsetX + (int)(rangeWidthPic - (imgWidth * dRatio)) / 2;
            }
   
            // Returned as {Y, X}.
            int[] result = { nOffsetY, nOffsetX };
            return result;
        }

        /// <summary>
        /// imgPositで囲われた範囲の挿し込み可能なピクセル数を計算
        /// </summary>
        /// <param name="worksheet">挿し込み先のシート</param>
        /// <param name="imgPosit">挿し込み範囲（開始行、開始列、終了行、終了列）</param>
        private double[] calcAreaSize(IXLWorksheet worksheet, int[] imgPosit)
        {
            //ポイントサイズ
            double resultHeight = 0;
            // Sums row heights and column widths over the inclusive ranges from the array's start
            // row and column to its end row and column.
            for (int i = imgPosit[0]; i <= imgPosit[2]; i++) {
                resultHeight = resultHeight + worksheet.Row(i).Height;
            }

            double resultWidth = 0;
            for (int j = imgPosit[1]; j <= imgPosit[3]; j++) {
                resultWidth = resultWidth + worksheet.Column(j).Width;
            }

            //ポイントをピクセルへ変換する
            double height = resultHeight / 13.50 * 18 - (EdgeOff * 2);
            // Left areas lose EdgeOff plus CentorOff (40 pixels), right areas RightEdgeOff (30)
            // and the legend EdgeOff on each side (20); height always loses 20.
            double width = 0;

            //右詰め描画は、RightEdgeOffのピクセル分だけ差し引く
            if (imgPosit == UpperRight || imgPosit == LowerRight) {
                width = resultWidth / 8.38 * 72 - RightEdgeOff;
            }
            else if(imgPosit != LegendPosit)
            {
                width = resultWidth / 8.38 * 72 - (EdgeOff + CentorOff);
            } else
            {
                width = resultWidth / 8.38 * 72 - (EdgeOff*2);
            }

            // Returned as {height, width}.
            double[] result = { height, width };
            return result;
        }
        #endregion
    }
}
