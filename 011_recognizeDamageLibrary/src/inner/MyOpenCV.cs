/*
 * Provides image-processing steps on System.Drawing bitmaps using OpenCV, plus two pipelines built
 * from them. Each step converts its input bitmap to a Mat and runs one operation. It then stores
 * the result in DstBitmap and usually writes its parameters or an error into Message, so a
 * pipeline chains steps by passing DstBitmap in as the next input. GetDamageInfo runs edge
 * detection, blurring, labelling and size filtering, and can optionally merge nested rectangles.
 * GetOutermostBound thresholds the image, finds edges and unites the label rectangles.
 * ReverseAxisY, Message, HasErrors and DamageInfoArrays are state shared across calls on one
 * instance.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Drawing;

namespace recognizeDamageLibrary.inner
{
    /// <summary>
    /// OpenCV関連処理クラス
    /// アプリケーションで使用出来る関数用ライブラリ
    /// </summary>
    public class MyOpenCV : IDisposable
    {
        #region 定数
        protected static readonly double EPS = 1e-6;
        #endregion

        #region コンストラクタ／デストラクタ
        public MyOpenCV()
        {
            ReverseAxisY = true;
            Message = "";
            HasErrors = false;
            DamageInfoArrays = new System.Collections.Generic.List<DamageEllipse>();
        }
        #endregion

        #region Dispose
        private bool disposed = false;
        /// <summary>
        /// Backing field for DstBitmap. The instance owns this bitmap and disposes it when it is
        /// replaced or when Dispose is called.
        /// </summary>
        private Bitmap m_dstBitmap;
        ~MyOpenCV()
        {
            // ファイナライザは変更しないで下さい
            // クリーンアップコードを Dispose（ disposing ） に記述します
            Dispose(false);
        }

        public void Dispose()
        {
            // このコードは変更しないで下さい
            // クリーンアップコードを Dispose（ disposing ） に記述します
            Dispose(true);
            // Once managed cleanup has run, the finalizer is skipped, so Dispose(false) is not
            // called afterwards.
            GC.SuppressFinalize(this);
        }
        virtual protected void Dispose(bool disposing)
        {
            if (disposed) { return; }
            // Managed objects such as the bitmap are touched only on an explicit Dispose. When
            // called from the finalizer (disposing false), they are left alone.
            if (disposing)
            {
                //全ての管理リソースを解放
                if (DstBitmap != null) { DstBitmap.Dispose(); }
            }
            disposed = true;
        }
        #endregion

        #region 公開プロパティ
        protected bool ReverseAxisY { get; set; }           //画像変換でYを逆転するのかフラグ
        protected string Message { get; set; }              //ユーザーへ報知するメッセージ
        protected bool HasErrors { get; set; }              //認識エラーのフラグ
        protected System.Collections.Generic.List<DamageEllipse> DamageInfoArrays { get; set; } //収集した変状範囲リスト
        #endregion

        #region 保護プロパティ
        protected Bitmap DstBitmap
        {
            get { return m_dstBitmap; }
            set
            {
                // Assigning a new image disposes the previous one first. The new value is cloned,
                // so the caller keeps ownership of the bitmap it passed and this class keeps its
                // own copy.
                if (null != m_dstBitmap) m_dstBitmap.Dispose();
                m_dstBitmap = (Bitmap)value.Clone();
            }
        }

        #endregion

        // ** 保護メソッド  **

        /// <summary>
        /// 対象画像の画像情報取得メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        protected bool Infomation(Bitmap bitmap)
        {
            // Collects size, type, depth, channel count and per-channel means for a report in
            // Message. The image itself is only copied into DstBitmap, not changed.
            using (var srcImg = BitmapConverter.ToMat(bitmap))
            {
                using (var img_dsc = new Mat())
                {
                    //画像サイズの取得
                    var t_size = srcImg.Size();

                    //画像の種類の取得
                    var t_type = srcImg.Type();

                    //depthの取得（色の値の種類）
                    var t_depth = srcImg.Depth();

                    //色チャンネル数取得
                    var t_channel = srcImg.Channels();

                    //各チャンネルの平均取得
                    var src_mean = srcImg.Mean();

                    // Only images with at least three channels are converted to HSV. For other
                    // images the plain copy is used, so the H, S and V figures below are simply
                    // the means of the original channels.
                    if (t_channel >= 3)
                    {
                        //3チャンネル以上の場合はHSVに変換
                        Cv2.CvtColor(srcImg, img_dsc, ColorConversionCodes.BGR2HSV);
                    }
                    else
                    {
                        srcImg.CopyTo(img_dsc);
                    }

                    var dst_mean = img_dsc.Mean();
                    DstBitmap = bitmap;

                    // OpenCV keeps channels in BGR order, so index 2 is red and index 0 is blue.
                    double t_R = src_mean[2];
                    double t_G = src_mean[1];
                    double t_B = src_mean[0];
                    // For 8-bit images OpenCV stores hue halved (0–179), so the mean is doubled
                    // back to degrees: a mean of 60 is reported as H=120. S and V are divided by
                    // 256, giving roughly a 0–1 fraction.
                    double t_H = dst_mean[0] * 2;
                    double t_S = dst_mean[1] / 256;
                    double t_V = dst_mean[2] / 256;

                    Message = string.Format(
                        "size={0}\r\ntype={1}\r\ndepth={2}\r\nchannels={3}\r\nRGB(mean):R={4:f1},G={5:f1},B={6:f1}\r\nHSV(mean):H={7:f1},S={8:f1},V={9:f1}",
                        t_size, t_type, t_depth, t_channel, t_R, t_G, t_B, t_H, t_S, t_V);
                }
            }
            return true;
        }
        /// <summary>
        /// 輪郭抽出メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="threshold1"></param>
        /// <param name="threshold2"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        protected bool Canny(Bitmap bitmap, double threshold1, double threshold2, bool bCheck = false)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_dst = new Mat())
            {
                //二つの閾値のうち、小さい方を下のしきい値、大きい方を上のしきい値とする。
                Cv2.Canny(img_src, img_dst, threshold1, threshold2, 3, false);

                // Shows the result and blocks until a key is pressed. The pipelines below always
                // pass false.
                if (true == bCheck)
                {
                    ShowWindow(img_dst);
                }

                // The input bitmap, often DstBitmap itself, has already been turned into a Mat, so
                // the setter may dispose it safely. The setter stores a clone, so disposing the
                // temporary converted bitmap here leaves DstBitmap valid.
                using (var converted = BitmapConverter.ToBitmap(img_dst)) DstBitmap = converted;

                Message = string.Format("threshold1={0}\r\nthreshold2={1}",
                    threshold1, threshold2);
            }
            return true;
        }
        /// <summary>
        /// ガウシアンフィルタ処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        ///・シグマの意味：シグマ値を増やすと滑らかになる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="sigmaX"></param>
        /// <param name="sigmaY"></param>
        /// <param name="gaussOpeSize"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        protected bool GaussianBlur(Bitmap bitmap, double sigmaX, double sigmaY, int gaussOpeSize, bool bCheck = false)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_dst = new Mat())
            {
                int ksize = gaussOpeSize;
                // OpenCV needs an odd kernel size, so an even value is raised by one: 6 becomes 7,
                // and 0 becomes 1.
                if (gaussOpeSize % 2 == 0) ksize += 1;
                OpenCvSharp.Size kSize = new OpenCvSharp.Size(ksize, ksize);
                // Reflect101 mirrors pixels at the border without repeating the edge pixel itself.
                var borderType = BorderTypes.Reflect101;
                Cv2.GaussianBlur(img_src, img_dst, kSize, sigmaX, sigmaY, borderType);

                if (true == bCheck)
                {
                    ShowWindow(img_dst);
                }

                using (var converted = BitmapConverter.ToBitmap(img_dst)) DstBitmap = converted;

                Message = string.Format("operatorSize={0}\r\nsigmaX={1}\r\nsigmaY={2}\r\nborderType={3}",
                    kSize, sigmaX, sigmaY, borderType);
            }
            return true;
        }
        /// <summary>
        /// 連結成分ラベリングメソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        protected ConnectedComponents ConnectedComponentsEx(Bitmap bitmap)
        {
            ConnectedComponents _cc = null;
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var src_mat = new Mat())
            using (var dst_mat = new Mat())
            using (var gray_mat = new Mat())
            {
                // Labelling works on a single-channel image, so colour input is reduced to gray
                // first. Non-zero pixels then count as foreground.
                if (3 <= img_src.Channels())
                {
                    //入力は８ビット１チャネルまたは８ビット３チャネルで動く。
                    Cv2.CvtColor(img_src, src_mat, ColorConversionCodes.BGR2GRAY);
                }
                else
                {
                    img_src.CopyTo(src_mat);
                }

                // Eight-connectivity joins pixels that touch diagonally as well as along edges, so
                // a diagonal line stays one label.
                _cc = Cv2.ConnectedComponentsEx(src_mat, PixelConnectivity.Connectivity8);
                // Label 0 is the background and is included in the count, so a count of zero means
                // labelling produced nothing at all. The error is recorded and null is returned
                // for the caller to check.
                if (0 == _cc.LabelCount)
                {
                    string message =
                     "変状検出のためのラベリング処理が正常に行われませんでした。" +
                     "LabelCount = " + _cc.LabelCount;
                    Message = message;
                    HasErrors = true;
                    return null;
                }
                _cc.RenderBlobs(dst_mat);

                Cv2.CvtColor(dst_mat, gray_mat, ColorConversionCodes.BGR2GRAY);
                var mode = OpenCvSharp.RetrievalModes.External;
                var cont_method = OpenCvSharp.ContourApproximationModes.ApproxSimple;
                Cv2.FindContoursAsArray(gray_mat, mode, cont_method);
            }
            return _cc;
        }
        /// <summary>
        /// 損傷情報拾い集め処理(変状の検出部分本体)
        /// </summary>
        /// <param name="validRateMin"></param>
        /// <param name="validRateMax"></param>
        /// <param name="cc"></param>
        /// <param name="imgWidth"></param>
        /// <param name="imgHeight"></param>
        private void DamageCollect(double validRateMin, double validRateMax, ConnectedComponents cc, 
            double imgWidth, double imgHeight)
        {
            //変状と認識する矩形の大きさの下限と上限
            double validMin = validRateMin * DstBitmap.Width;
            // Size limits are fractions of the working image and are exclusive. With width 1000,
            // height 800 and rates 0.1 and 0.8, a blob must be wider than 100 but narrower than
            // 800, and taller than 80 but shorter than 640.
            double validMax = validRateMax * DstBitmap.Width;

            double validMinHeight = validRateMin * DstBitmap.Height;
            double validMaxHeight = validRateMax * DstBitmap.Height;

            //検出したラベル数だけ反復処理する。
            for (int nLab = 0; nLab < cc.LabelCount; nLab++)
            {
                // Every label, including background label 0, is checked. With ReverseAxisY, Y is
                // measured from the bottom: image height 800, Y 100 and rect height 50 give Y 650.
                // The size filter looks only at width and height, so the flip does not change
                // which blobs pass.
                Rect rect = cc.Blobs[nLab].Rect;

                //下部側を基準としてY方向を逆転したい場合
                if (ReverseAxisY)
                {
                    //反転した Y 値＝画像の高さ－ 元の Y 値 - 矩形の高さ
                    rect.Y = (int)imgHeight - rect.Y - rect.Height;
                }

                //条件：矩形幅が小さい、または高さが小さい
                //変状と認識しない大きさの矩形
                if (rect.Width <= validMin
                    || rect.Height <= validMinHeight)
                {
                    continue;
                }
                //条件：矩形幅が大きい、または高さが大きい
                //変状と認識しない大きさの矩形
                if (rect.Width >= validMax
                    || rect.Height >= validMaxHeight)
                {
                    continue;
                }

                System.Drawing.Rectangle bounds =
                    new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);

                // Rotation is not estimated, so every collected region gets angle 0.
                int angle = 0;
                //変状を収集し、収集された変状から矩形データを作成してリストに格納する
                DamageInfoArrays.Add(new DamageEllipse(bounds, angle));
            }
        }
        /// <summary>
        /// セグメンテーション処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="smin"></param>
        /// <param name="smax"></param>
        /// <param name="vmin"></param>
        /// <param name="vmax"></param>
        /// <returns></returns>
        protected bool SegmentationMask(Bitmap bitmap, double smin = 2, double smax = 12, double vmin = 30, double vmax = 100)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_hsv = new Mat())
            using (var mask = new Mat())
            using (var dst = new Mat())
            {
                //着目点
                // 抽出条件が厳しすぎると抽出失敗になる
                double hmin = 0;//色相３度以下,hmin = 3　⇛抽出出来なくて抽出失敗報知
                double hmax = 360;//色相３３５度以上 hmax = 360 ⇛抽出出来なくて抽出失敗報知
                // Hue is given in degrees and halved to OpenCV's 0–180 scale, while S and V are
                // given in percent and scaled to 0–255. With the defaults, S spans 5.1–30.6 and V
                // spans 76.5–255, and hue 0–180 admits every hue.
                var lower = new Scalar(hmin / 2, smin / 100 * 255, vmin / 100 * 255);
                var upper = new Scalar(hmax / 2, smax / 100 * 255, vmax / 100 * 255);

                // This conversion expects a colour image in BGR order.
                Cv2.CvtColor(img_src, img_hsv, ColorConversionCodes.BGR2HSV);
                Cv2.InRange(img_hsv, lower, upper, mask);
                // ANDing the image with itself under the mask keeps source pixels inside the range
                // and leaves all others black.
                Cv2.BitwiseAnd(img_src, img_src, dst, mask);

                using (var converted = BitmapConverter.ToBitmap(dst)) DstBitmap = converted;

                Message = string.Format("色相H   :({0}-{1})\r\n彩度S(%):({2}-{3})\r\n明度V(%):({4}-{5})",
                    hmin, hmax, smin, smax, vmin, vmax);
            }
            return true;
        }
        /// <summary>
        /// グレースケールに変換メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        protected bool Gray(Bitmap bitmap)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_gray = new Mat())
            {
                //3チャンネル未満の画像はエラーとする。
                int nChannel = img_src.Channels();
                // Unlike the other steps, a non-colour image is an error here. Message and
                // HasErrors are set, false is returned, and DstBitmap is left unchanged.
                if (nChannel < 3)
                {
                    string message =
                     "チャンネル数が3未満のため変換できませんでした。" +
                     "channels = " + nChannel;
                    Message = message;
                    HasErrors = true;
                    return false;
                }

                Cv2.CvtColor(img_src, img_gray, ColorConversionCodes.BGR2GRAY);

                using (var converted = BitmapConverter.ToBitmap(img_gray)) DstBitmap = converted;
            }
            return true;
        }
        /// <summary>
        /// スレッショルド処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="thresh"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        protected bool Threshold(Bitmap bitmap, double thresh, bool bCheck = false)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var dst_mat = new Mat())
            using (var thr_mat = new Mat())
            {
                if (3 <= img_src.Channels())
                {
                    Cv2.CvtColor(img_src, dst_mat, ColorConversionCodes.BGR2GRAY);
                }
                else
                {
                    img_src.CopyTo(dst_mat);
                }

                double maxval = 255;
                var type = ThresholdTypes.Binary;
                // Binary thresholding sets pixels strictly above thresh to 255 and the rest to 0.
                // With thresh 0, as GetOutermostBound uses, every non-zero pixel becomes white.
                Cv2.Threshold(dst_mat, thr_mat, thresh, maxval, type);

                using (var converted = BitmapConverter.ToBitmap(thr_mat)) DstBitmap = converted;

                Message = string.Format("thresh={0}\r\nmaxval={1}\r\nthresholdTypes={2}",
                    thresh, maxval, type);
            }
            return true;
        }
        /// <summary>
        /// ネガポジ変換処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        protected bool ConvertToNegaPosi(Bitmap bitmap)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_dst = new Mat())
            {
                //白は0、黒は255となる
                Cv2.BitwiseNot(img_src, img_dst);
                using (var converted = BitmapConverter.ToBitmap(img_dst)) DstBitmap = converted;
            }
            return true;
        }
        /// <summary>
        /// 中央フィルタリング処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// 
        /// フィルター（中央値フィルター）
        /// 画像認識を実行する為のノイズ除去が目的
        /// フィルターサイズが偶数の場合は1を加えて奇数にする
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="filterSize"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        protected bool MedianBlur(Bitmap bitmap, int filterSize, bool bCheck = false)
        {
            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_dst = new Mat())
            {
                int ksize = filterSize;
                if (filterSize % 2 == 0) ksize += 1;
                Cv2.MedianBlur(img_src, img_dst, ksize);

                if (true == bCheck)
                {
                    ShowWindow(img_dst);
                }

                using (var converted = BitmapConverter.ToBitmap(img_dst)) DstBitmap = converted;
                Message = string.Format("kSize={0}", ksize);
            }
            return true;
        }
        /// <summary>
        /// コントラスト変換処理
        /// ログの出力先は呼び出し元で出力させる
        /// 
        /// 入力画像のコントラスト変換処理。
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        protected bool Contrast(Bitmap bitmap, int min = 0, int max = 255, bool bCheck = false)
        {
            //エラー処理
            //最大値と最小値が等しい場合は0除算になるので処理しない
            if (min == max)
            {
                string message =
                     "コントラスト変換の最大値と最小値が等しいため、変換できませんでした。";
                Message = message;
                HasErrors = true;
                return false;
            }

            using (var img_src = BitmapConverter.ToMat(bitmap))
            using (var img_dst = new Mat())
            {
                // Swapped bounds are accepted by ordering them here, although Message still
                // reports them as passed.
                double minv = Math.Min(min, max);
                double maxv = Math.Max(min, max);

                // Maps min to 0 and max to 255 linearly. With min 50 and max 150, alpha is 2.55
                // and beta is -127.5, so 100 becomes 127.5 and 200 becomes 382.5.
                double alpha = 255.0 / (maxv - minv);
                double beta = -255.0 * minv / (maxv - minv);

                // ConvertTo keeps the source type and saturates, so values above 255 clip to 255
                // and negatives clip to 0. The two examples therefore give 128 and 255.
                img_src.ConvertTo(img_dst, img_src.Type(), alpha, beta);

                if (true == bCheck)
                {
                    ShowWindow(img_dst);
                }

                using (var converted = BitmapConverter.ToBitmap(img_dst)) DstBitmap = converted;
                Message = string.Format("min={0}\r\nmax={1}", min, max);
            }
            return true;
        }
        /// <summary>
        /// 損傷情報拾い集め処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// エッジ検出とガウシアンフィルタを基にした
        /// 変状範囲を収集したList<DamageEllipse>
        /// 変状収集した後のリスト配列を返却する。
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="cannyT1"></param>
        /// <param name="cannyT2"></param>
        /// <param name="gausSigma"></param>
        /// <param name="gausOperator"></param>
        /// <param name="validRateMin"></param>
        /// <param name="validRateMax"></param>
        /// <param name="composeDamage"></param>
        /// <returns></returns>
        protected System.Collections.Generic.List<DamageEllipse> GetDamageInfo(Bitmap bitmap,
            double cannyT1, double cannyT2, double gausSigma, int gausOperator, double validRateMin,
            double validRateMax, bool composeDamage)
        {
            //手順：エッジ検出 → ガウシアンフィルタ → ラベリング（変状収集用の矩形配列）
            // 　　 →変状矩形範囲の合成処理

            // Each call collects afresh, so regions of an earlier image are not returned again.
            DamageInfoArrays = new System.Collections.Generic.List<DamageEllipse>();
            // The input is cloned into DstBitmap. Each following step reads the current DstBitmap
            // and replaces it with its result, so the steps must run in this order.
            DstBitmap = bitmap;
            Canny(DstBitmap, cannyT1, cannyT2, false);
            // Blurring the edge map spreads non-zero values around each edge, so nearby edge
            // fragments join and labelling sees fewer, larger blobs.
            GaussianBlur(DstBitmap, gausSigma, gausSigma, gausOperator, false);

            //ラベリング処理
            ConnectedComponents cc = ConnectedComponentsEx(DstBitmap);
            // If labelling fails, nothing is collected and an empty list is returned.
            if (cc != null)
            {
                // Width and height come from DstBitmap, which now holds the blurred edge map at
                // the same size as the input.
                DamageCollect(validRateMin, validRateMax, cc, DstBitmap.Width, DstBitmap.Height);
            }

            //包含関係にある変状の矩形領域をそれらを包む矩形に合成
            if (composeDamage)
            {
                // Merging builds a working list of result rectangles. Each collected rectangle
                // absorbs every entry it contains or is contained by, those entries are removed,
                // and the grown rectangle is appended.
                var tempArrays = new System.Collections.Generic.List<DamageEllipse>();

                foreach (var rect in DamageInfoArrays)
                {
                    DamageEllipse temp = rect;
                    // Walking backward keeps the remaining indices valid after RemoveAt.
                    for (int i = tempArrays.Count - 1; i >= 0; i--)
                    {
                        //どちらかがもう一方を含む場合のみ合成する
                        if (!tempArrays[i].Bounds.Contains(temp.Bounds)
                            && !temp.Bounds.Contains(tempArrays[i].Bounds))
                        {
                            continue;
                        }

                        // Because one rectangle contains the other, the union is simply the larger
                        // one: (0,0,100,100) and (10,10,20,20) give (0,0,100,100). Rectangles that
                        // overlap without nesting stay separate.
                        temp = new DamageEllipse(
                            System.Drawing.Rectangle.Union(temp.Bounds, tempArrays[i].Bounds), temp.Angle);
                        tempArrays.RemoveAt(i);
                    }
                    tempArrays.Add(temp);
                }


                DamageInfoArrays = tempArrays;
            }

            // The returned list object stays in DamageInfoArrays until the next call replaces it.
            return DamageInfoArrays;
        }
        /// <summary>
        /// 画像外郭処理メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        protected Rect GetOutermostBound(Bitmap bitmap)
        {
            DstBitmap = bitmap;
            Rect outRect = new Rect();

            double th = 0;
            // Thresholding at 0 turns every non-black pixel white, giving a binary silhouette of
            // the image content.
            Threshold(DstBitmap, th, false);

            double t1 = 0, t2 = 0;
            // With both thresholds at 0, Canny marks the borders of that silhouette.
            Canny(DstBitmap, t1, t2, false);

            ConnectedComponents cc = ConnectedComponentsEx(DstBitmap);
            if (cc != null && 1 < cc.LabelCount)
            {
                // Starting at label 1 skips the background. Blobs only one pixel wide or high are
                // ignored, and the rest are united into a single rectangle.
                for (int nLabel = 1; nLabel < cc.LabelCount; nLabel++)
                {
                    Rect rect = cc.Blobs[nLabel].Rect;
                    if (1 >= rect.Width || 1 >= rect.Height)
                    {
                        continue;
                    }
                    // An all-zero Rect means nothing has been taken yet, so the first blob is
                    // copied rather than united with an empty rectangle at the origin.
                    if (0 == outRect.Width && 0 == outRect.Height)
                    {
                        outRect = rect;
                    }
                    else
                    {
                        outRect = rect.Union(outRect);
                    }
                }
            }
            // If labelling failed or no blob qualified, the whole image is returned.
            if (0 == outRect.Width || 0 == outRect.Height)
            {
                outRect = new Rect(0
                    , 0
                    , DstBitmap.Width
                    , DstBitmap.Height);
            }

            //下部側を基準としてY方向を逆転したい場合
            if (ReverseAxisY)
            {
                // This is the same flip as in DamageCollect: image height 600, Y 50 and rect
                // height 100 give Y 450.
                outRect.Y = DstBitmap.Height - outRect.Y - outRect.Height;
            }

            return outRect;
        }
        /// <summary>
        /// 適正画像メソッド
        /// ログの出力先は呼び出し元で出力させる
        /// 
        /// 画像の最長辺がmaxsizeを超えるのであれば、
        /// 画像縮小比率を算出して縮小する
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="maxsize"></param>
        protected double OptimalImage(Bitmap bitmap, int maxsize)
        {
            double basePer = 1.0;

            using (var srcMat = BitmapConverter.ToMat(bitmap))
            using (var dstMat = new Mat())
            {
                // The scale comes from the longer side and is applied to both sides, keeping the
                // aspect ratio: 4000×3000 with maxsize 1000 gives 0.25 and 1000×750. The int casts
                // truncate the new sizes. Images already within maxsize keep factor 1.0 but still
                // pass through Resize.
                double maxhw = Math.Max(srcMat.Height, srcMat.Width);
                //誤差切捨て(丸めない)
                basePer = (maxhw > maxsize) ? (double)maxsize / maxhw : 1.0;
                int newh = (int)(srcMat.Height * basePer);
                int neww = (int)(srcMat.Width * basePer);

                //縮小しているので補間処理
                Cv2.Resize(srcMat, // 入力
                           dstMat, // 出力
                           new OpenCvSharp.Size(neww, newh), // サイズ
                           0,    //対象画像のx方向の縮尺
                           0,    //対象画像のy方向の縮尺
                           InterpolationFlags.Cubic //計算手法
                           );

                using (var converted = BitmapConverter.ToBitmap(dstMat)) DstBitmap = converted;
                //最大辺,　必要な補正値をMessageプロパティに格納します
                Message = string.Format("maxhw={0},補正値={1}", maxhw, basePer);
            }
            // Coordinates measured on the reduced image, divided by this factor, give coordinates
            // on the original image.
            return basePer;
        }
        /// <summary>
        /// デバッグ＋ウィンドウ表示メソッド
        /// </summary>
        /// <param name="img_dst"></param>
        /// <param name="windowname"></param>
        protected void ShowWindow(Mat img_dst, string windowname = "dst image")
        {
            // WaitKey with no argument blocks until a key is pressed. The window is closed when
            // the using block ends.
            using (var window = new Window(windowname, img_dst, WindowFlags.FreeRatio))
            {
                window.Resize(img_dst.Width, img_dst.Height);
                Cv2.WaitKey();
            }
        }
    }
}
