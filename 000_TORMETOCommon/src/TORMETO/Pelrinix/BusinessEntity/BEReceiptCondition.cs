/*
 * Keeps the receipt print settings in a private Settings object that is loaded from, and written
 * back to, a saved condition, and carries the issuing parameters alongside. Initialize replaces
 * the whole Settings object and records the condition number. GetBEAMC packs the current settings
 * under the program ID "Receipt" with that number. The public setting properties read and write
 * that object directly.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 領収書の印字の設定（用紙、摘要の位置、印字する項目）と、発行のときに渡す条件です。
    /// 設定は領収書共通の保存条件（プログラムID "Receipt"）に保存します。
    /// </summary>
    [Serializable]
    public class BEReceiptCondition : BusinessEntityBase
    {
        /// <summary>保存する設定</summary>
        [Serializable]
        private class Settings
        {
            public BEReceipt.PaperType PaperType;
            public BEReceipt.OutputTekiyoSite SiteTekiyo;
            public bool IsSenpoTantosya;
            /// <summary>
            /// Honorific and company name default to printed. Paper, tekiyo position and the
            /// counterpart contact start at their zero values.
            /// </summary>
            public bool IsKeisyo = true;
            public bool IsCompanyName = true;
        }

        private Settings m_Settings = new Settings();

        /// <summary>
        /// Zero until Initialize copies it from the loaded condition. GetBEAMC reuses it, so saving
        /// writes back under the same number.
        /// </summary>
        private int m_ConditionNo;

        /// <summary>用紙の種類</summary>
        public BEReceipt.PaperType PaperType { get { return m_Settings.PaperType; } set { m_Settings.PaperType = value; } }

        /// <summary>摘要を印字する位置</summary>
        public BEReceipt.OutputTekiyoSite SiteTekiyo { get { return m_Settings.SiteTekiyo; } set { m_Settings.SiteTekiyo = value; } }

        /// <summary>先方担当者名をあて名にするなら true</summary>
        public bool IsSenpoTantosya { get { return m_Settings.IsSenpoTantosya; } set { m_Settings.IsSenpoTantosya = value; } }

        /// <summary>敬称を印字するなら true</summary>
        public bool IsKeisyo { get { return m_Settings.IsKeisyo; } set { m_Settings.IsKeisyo = value; } }

        /// <summary>自社名を印字するなら true</summary>
        public bool IsCompanyName { get { return m_Settings.IsCompanyName; } set { m_Settings.IsCompanyName = value; } }

        /// <summary>発行の種類</summary>
        public BEReceipt.PrintType PrintType { get; set; }

        /// <summary>領収書発行の条件</summary>
        public BEH6200Condition BEH6200ConditionData { get; set; }

        /// <summary>システム管理情報</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>領収書に印字する自社名</summary>
        public BESyameiDetail RyousyushoSyamei { get; set; }

        /// <summary>発行するプログラムID</summary>
        public string ProgramKey { get; set; }

        /// <summary>
        /// 保存条件から設定を読みます。保存がないか読めないときは既定の設定です。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            m_ConditionNo = amc.ConditionNo;
            // The settings object is replaced here, so property values set before this call are
            // lost; set them afterwards.
            m_Settings = amc.ReadData<Settings>();
        }

        /// <summary>
        /// 設定を保存条件にします。
        /// </summary>
        public BEAMC GetBEAMC()
        {
            return BEAMC.Create("Receipt", m_ConditionNo, m_Settings);
        }
    }
}
