namespace FacilityInspection
{
    /// <summary>
    /// Wizard settings for damage detection and composite output. The Canny thresholds take the low
    /// value first and the high value second, and the damage-ratio limits are a minimum and a
    /// maximum.
    /// </summary>
    public interface IWizardProperties
    {
        //損傷検出の設定を行うか
        bool SettingEnabled { get; set; }

        //数値の設定

        /// <summary>
        ///  Canny認識器の第1しきい値(低しきい値)
        /// </summary>
        double RecognizeCannyTL { get; set; }

        /// <summary>
        /// Canny認識器の第2しきい値(高しきい値)
        /// </summary>
        double RecognizeCannyTH { get; set; }

        /// <summary>
        /// 損傷の判定:損傷の割合→最小値
        /// </summary>
        double RecognizeRateMin { get; set; }


        /// <summary>
        /// 損傷の判定:損傷の割合→最大値
        /// </summary>
        double RecognizeRateMax { get; set; }

        /// <summary>
        /// 合成画像出力を行うかどうか
        /// </summary>
        bool ComposeDamage { get; set; }

        /// <summary>
        /// 合成画像倍率:X方向
        /// </summary>
        double ComposeDamageXX { get; set; }

        /// <summary>
        /// 合成画像倍率:Y方向
        /// </summary>
        double ComposeDamageYY { get; set; }
    }
}
