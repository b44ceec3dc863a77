using System.ComponentModel;
using System.Configuration;

namespace FacilityInspection
{
    /// <summary>
    /// 変状検出ウィザードの設定一覧（ユーザー設定として保存する）
    /// </summary>
    internal sealed class WizardSettings : ApplicationSettingsBase
    {
        private static WizardSettings defaultInstance = CreateDefault();

        public static WizardSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting()]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public BindingList<WizardProperties> Settings
        {
            get { return (BindingList<WizardProperties>)this["Settings"]; }
            set { this["Settings"] = value; }
        }

        private static WizardSettings CreateDefault()
        {
            // Synchronized wraps the instance so the shared Default can be used from several
            // threads.
            var settings = (WizardSettings)Synchronized(new WizardSettings());
            // 保存された設定がなければ、しきい値を変えた4つの設定で始める
            if (settings.Settings == null || settings.Settings.Count == 0)
            {
                // Each entry keeps the other WizardProperties defaults; only the Canny pair
                // differs, and the first pair equals those defaults.
                settings.Settings = new BindingList<WizardProperties>
                {
                    new WizardProperties { RecognizeCannyTL = 40, RecognizeCannyTH = 160 },
                    new WizardProperties { RecognizeCannyTL = 20, RecognizeCannyTH = 80 },
                    new WizardProperties { RecognizeCannyTL = 60, RecognizeCannyTH = 200 },
                    new WizardProperties { RecognizeCannyTL = 80, RecognizeCannyTH = 240 },
                };
            }
            return settings;
        }
    }
}
