using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FacilityInspection
{
    /// <summary>
    /// 変状検出ウィザードの一つの設定（WizardSettings に保存される）
    /// </summary>
    public class WizardProperties : IWizardProperties, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults for a new setting. WizardSettings overrides only the two Canny thresholds for
        /// its first four entries, so every other value starts from here.
        /// </summary>
        private bool settingEnabled = true;
        private double recognizeCannyTL = 40;
        private double recognizeCannyTH = 160;
        private double recognizeRateMin = 0.05;
        private double recognizeRateMax = 0.95;
        private bool composeDamage = true;
        private double composeDamageXX = 1.0;
        private double composeDamageYY = 1.0;

        public event PropertyChangedEventHandler PropertyChanged;

        [Category("検出"), DisplayName("損傷検出の設定を行う")]
        public bool SettingEnabled { get => settingEnabled; set => Set(ref settingEnabled, value); }

        [Category("検出"), DisplayName("Canny第1しきい値(低)")]
        public double RecognizeCannyTL { get => recognizeCannyTL; set => Set(ref recognizeCannyTL, value); }

        [Category("検出"), DisplayName("Canny第2しきい値(高)")]
        public double RecognizeCannyTH { get => recognizeCannyTH; set => Set(ref recognizeCannyTH, value); }

        [Category("検出"), DisplayName("損傷の割合(最小)")]
        public double RecognizeRateMin { get => recognizeRateMin; set => Set(ref recognizeRateMin, value); }

        [Category("検出"), DisplayName("損傷の割合(最大)")]
        public double RecognizeRateMax { get => recognizeRateMax; set => Set(ref recognizeRateMax, value); }

        [Category("合成"), DisplayName("合成画像出力")]
        public bool ComposeDamage { get => composeDamage; set => Set(ref composeDamage, value); }

        [Category("合成"), DisplayName("合成画像倍率X")]
        public double ComposeDamageXX { get => composeDamageXX; set => Set(ref composeDamageXX, value); }

        [Category("合成"), DisplayName("合成画像倍率Y")]
        public double ComposeDamageYY { get => composeDamageYY; set => Set(ref composeDamageYY, value); }

        /// <summary>
        /// Raises PropertyChanged only when the value differs, so setting the same value does not
        /// refresh the grid or bindings. The event name is filled from the calling property through
        /// CallerMemberName.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
