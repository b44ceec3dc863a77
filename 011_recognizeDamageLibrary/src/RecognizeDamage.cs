/*
 * Public entry point for damage detection, wrapping the protected OpenCV pipeline of its base
 * class. Tuning values are settable properties that are filled with defaults at construction and
 * passed to the base pipeline on every GetDamageInfo call. The error flag and the message written
 * by the pipeline steps are exposed through getters, and disposal is chained to the base so its
 * working bitmap is released.
 */
using OpenCvSharp;
using System.Collections.Generic;
using System.Drawing;
using recognizeDamageLibrary.inner;


namespace recognizeDamageLibrary
{
    /// <summary>
    /// 画像認識クラス(公開クラス コンストラクタ)
    /// 認識処理をカスタマイズしたアプリを開発する時は、どの関数をpublic、protectedにすれば良いかを参考にする。
    /// </summary>
    public class RecognizeDamage : MyOpenCV
    {
        public RecognizeDamage()
        {
            // The base constructor has already set these same values. Only the constructors ever
            // clear HasErrors, so a flag raised by one call is still reported after later calls.
            HasErrors = false;
            Message = "";
            //デフォルト初期値を変更する時は、アプリケーション側からset/getする
            initAnalyzeParameter();
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~RecognizeDamage()
        {
            Dispose(false);
        }

        // ** 公開メソッド  **
        /// <summary>
        /// 変状検出メソッド
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="reverseAxisY"></param>
        /// <returns></returns>
        public List<DamageEllipse> GetDamageInfo(Bitmap bitmap, bool reverseAxisY = true)
        {
            // ReverseAxisY is stored on the object rather than passed down, so it must be set
            // before the base pipeline runs. It also stays in effect for later calls.
            ReverseAxisY = reverseAxisY;
            return GetDamageInfo(bitmap, CannyT1, CannyT2, GausSigma, GausOperator, ValidRateMin, ValidRateMax, ComposeDamage);
        }
        /// <summary>
        /// 画像外郭取得メソッド
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="reverseAxisY"></param>
        /// <returns></returns>
        public Rectangle GetOutermostBound(Bitmap bitmap, bool reverseAxisY = true)
        {
            ReverseAxisY = reverseAxisY;
            var rect = base.GetOutermostBound(bitmap);
            // Copies the OpenCvSharp Rect field by field into the System.Drawing.Rectangle that
            // this method returns.
            return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
        }
        /// <summary>
        /// 変状検出エラーフラグ取得メソッド
        /// </summary>
        /// <returns></returns>
        public bool GetErrorFlag()
        {
            return HasErrors;
        }
        /// <summary>
        /// メッセージ取得メソッド
        /// </summary>
        /// <returns></returns>
        public string GetMessage()
        {
            // Returns the text left by whichever step wrote Message last, for example the Gaussian
            // filter parameters after a successful detection, or the labelling error text.
            return Message;
        }
        // ** 公開パラメータ設定  **
        //アプリ→getにパラメータを渡して変状精度を調整できる

        /// <summary>
        /// ダメージ（変状）の範囲をcanny処理とconnectedComponent情報から集めた箇所を合成するフラグ
        /// </summary>
        public bool ComposeDamage { get; set; }
        /// <summary>
        /// canny処理の代表 値取得
        /// </summary>
        public double CannyT1 { get; set; }
        /// <summary>
        /// canny処理の代表値取得
        /// </summary>
        public double CannyT2 { get; set; }
        /// <summary>
        /// ガウス変換の代表値取得
        /// </summary>
        public double GausSigma { get; set; }
        /// <summary>
        /// ガウス変換の代表値取得
        /// </summary>
        public int GausOperator { get; set; }
        /// <summary>
        /// 変状検出の代表値取得
        /// </summary>
        public double ValidRateMin { get; set; }
        /// <summary>
        /// 変状検出の代表値取得
        /// </summary>
        public double ValidRateMax { get; set; }

        public void initAnalyzeParameter()
        {
            ComposeDamage = true;
            CannyT1 = 30;
            CannyT2 = 180;
            GausSigma = 5;
            GausOperator = 7;
            ValidRateMin = 0.1;
            ValidRateMax = 0.8;
        }

        // ** 以下はIDisposable実装用補助コードです。編集不要です  **

        private bool disposed = false;
        /// <summary>
        /// リソースの解放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposed) { return; }
            // This level is marked disposed before the base runs, so the base finalizer's own
            // Dispose(false) call returns here immediately.
            disposed = true;
            base.Dispose(disposing);
        }
    }
}
