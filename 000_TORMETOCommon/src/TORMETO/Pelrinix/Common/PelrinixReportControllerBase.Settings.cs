namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private KomokuItemImeMode m_KomokuItemImeMode;

        /// <summary>条件欄の項目ごとの入力方式（IME）</summary>
        public KomokuItemImeMode KomokuItemImeMode
        {
            get { return this.m_KomokuItemImeMode ?? (this.m_KomokuItemImeMode = new KomokuItemImeMode()); }
        }

        /// <summary>日付入力の設定（利用者のプロファイル）</summary>
        public InputDateSetting InputDateSetting
        {
            get { return InputDateSettingProfile.GetInputDateSetting(this.ClientInfo); }
        }
    }
}
