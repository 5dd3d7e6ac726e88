/*
 * Keeps the delivery-slip print settings together with the values passed in for one print run.
 * Every saved setting lives in the private Settings object, and each matching public property
 * reads or writes straight through to it. Persistence happens only in Initialize, which swaps in a
 * Settings read from a BEAMC, and in GetBEAMC, which packs that object under the program ID
 * "Delivery". The form choice, series list, system info, company names, slip settings and program
 * key sit outside Settings and are never saved. Call Initialize before changing properties,
 * because it replaces Settings as a whole.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書の印字の設定と、発行のときに渡す条件です。設定は納品書共通の保存条件（プログラムID "Delivery"）に保存します。
    /// </summary>
    [Serializable]
    public class BEDeliveryCondition : BusinessEntityBase
    {
        /// <summary>保存する設定</summary>
        [Serializable]
        private class Settings
        {
            /// <summary>
            /// These initializers are the values a new condition starts with: lined rows in both
            /// layouts, the Honbun remark option, the Tokuisaki company-name option, slip number,
            /// address and phone printed, and one copy per slip.
            /// </summary>
            public BEDelivery.PrintRowType PrintRow = BEDelivery.PrintRowType.Line;
            public BEDelivery.PrintRowType PrintRowNewCut = BEDelivery.PrintRowType.Line;
            public MeisaiBikoType OutputBikoNew = MeisaiBikoType.Honbun;
            public CompNameTypeOutput OutputCompanyName = CompNameTypeOutput.Tokuisaki;
            public bool IsSendChokusosaki;
            public bool IsSenpoTantosya;
            public bool KozaNoRight;
            public bool IsDenpyoNo = true;
            public bool IsJyusyo = true;
            public bool IsTel = true;
            public bool MarkDaiGo;
            public BEDelivery.AdjustModuleWidth AdjustModuleWidth;
            public int ModuleWidth;
            public BEDelivery.ClientFontType ClientFontSize;
            public short OutputCount = 1;
            public BEPrintTotalCondition TotalCondition = new BEPrintTotalCondition();
        }

        private Settings m_Settings = new Settings();

        /// <summary>
        /// Holds 0 until Initialize copies the number from the BEAMC it reads. GetBEAMC writes it
        /// back, so a save after Initialize keeps that number and a save without it uses 0.
        /// </summary>
        private int m_ConditionNo;

        /// <summary>明細の行の区切り（品名で出力する様式）</summary>
        public BEDelivery.PrintRowType PrintRow { get { return m_Settings.PrintRow; } set { m_Settings.PrintRow = value; } }

        /// <summary>明細の行の区切り（カラーの様式）</summary>
        public BEDelivery.PrintRowType PrintRowNewCut { get { return m_Settings.PrintRowNewCut; } set { m_Settings.PrintRowNewCut = value; } }

        /// <summary>明細の備考の印字</summary>
        public MeisaiBikoType OutputBikoNew { get { return m_Settings.OutputBikoNew; } set { m_Settings.OutputBikoNew = value; } }

        /// <summary>印字する自社名</summary>
        public CompNameTypeOutput OutputCompanyName { get { return m_Settings.OutputCompanyName; } set { m_Settings.OutputCompanyName = value; } }

        /// <summary>直送の伝票は直送先あてに印字するなら true</summary>
        public bool IsSendChokusosaki { get { return m_Settings.IsSendChokusosaki; } set { m_Settings.IsSendChokusosaki = value; } }

        /// <summary>先方担当者名をあて名にするなら true</summary>
        public bool IsSenpoTantosya { get { return m_Settings.IsSenpoTantosya; } set { m_Settings.IsSenpoTantosya = value; } }

        /// <summary>口座番号を表示するなら true（便利帳票）</summary>
        public bool KozaNoRight { get { return m_Settings.KozaNoRight; } set { m_Settings.KozaNoRight = value; } }

        /// <summary>伝票番号を印字するなら true</summary>
        public bool IsDenpyoNo { get { return m_Settings.IsDenpyoNo; } set { m_Settings.IsDenpyoNo = value; } }

        /// <summary>住所を印字するなら true</summary>
        public bool IsJyusyo { get { return m_Settings.IsJyusyo; } set { m_Settings.IsJyusyo = value; } }

        /// <summary>電話番号を印字するなら true</summary>
        public bool IsTel { get { return m_Settings.IsTel; } set { m_Settings.IsTel = value; } }

        /// <summary>請求先の代号を印字するなら true（便利帳票）</summary>
        public bool MarkDaiGo { get { return m_Settings.MarkDaiGo; } set { m_Settings.MarkDaiGo = value; } }

        /// <summary>お客様郵便バーコードの幅の微調整（便利帳票）</summary>
        public BEDelivery.AdjustModuleWidth AdjustModuleWidth { get { return m_Settings.AdjustModuleWidth; } set { m_Settings.AdjustModuleWidth = value; } }

        /// <summary>ラベル印字の修正値（便利帳票）</summary>
        public int ModuleWidth { get { return m_Settings.ModuleWidth; } set { m_Settings.ModuleWidth = value; } }

        /// <summary>フォントの大きさ（便利帳票）</summary>
        public BEDelivery.ClientFontType ClientFontSize { get { return m_Settings.ClientFontSize; } set { m_Settings.ClientFontSize = value; } }

        /// <summary>一伝票を印字する部数</summary>
        public short OutputCount { get { return m_Settings.OutputCount; } set { m_Settings.OutputCount = value; } }

        /// <summary>合計欄に印字する項目</summary>
        public BEPrintTotalCondition TotalCondition
        {
            // A Settings read from storage can hold a null TotalCondition. The getter then creates
            // an empty one and stores it in Settings, so callers never see null and the next
            // GetBEAMC saves that object.
            get { return m_Settings.TotalCondition ?? (m_Settings.TotalCondition = new BEPrintTotalCondition()); }
            // Null is accepted here; the next read replaces it with a new empty condition.
            set { m_Settings.TotalCondition = value; }
        }

        /// <summary>印刷条件で選んだ様式（1000 以上はシリーズ余白）</summary>
        public short PrintType { get; set; }

        /// <summary>シリーズ余白で順に印字する様式（一つの様式ならば空）</summary>
        public List<short> PrintTypeCollection { get; set; } = new List<short>();

        /// <summary>シリーズ余白のうち、今印字している様式の位置</summary>
        public int ActivePrintTypeIndex { get; set; }

        /// <summary>
        /// 今印字する様式。シリーズ余白なら位置の様式（位置が終わりを越えたら 0）、一つの様式ならば位置 0 でその様式（ほかは 0）です。
        /// </summary>
        public short ActivePrintType
        {
            get
            {
                if (this.PrintTypeCollection != null && this.PrintTypeCollection.Count > 0)
                {
                    // With a series list [2, 3], index 0 gives 2, index 1 gives 3 and index 2
                    // gives 0, so a caller that steps the index until it reads 0 prints each form
                    // of the series once.
                    return this.ActivePrintTypeIndex < this.PrintTypeCollection.Count ? this.PrintTypeCollection[this.ActivePrintTypeIndex] : (short)0;
                }
                // Without a list (a null list counts the same as an empty one), the single
                // PrintType applies only at index 0. For example, PrintType 6 gives 6 at index 0
                // and 0 at index 1, which ends a one-form run after one pass.
                return this.ActivePrintTypeIndex == 0 ? this.PrintType : (short)0;
            }
        }

        /// <summary>伝票発行の設定（C1100。便利帳票キットを使うときに読みます）</summary>
        public BEC1100 ConveniCondition { get; set; } = new BEC1100();

        /// <summary>システム管理情報</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>納品書に印字する自社名（自社名の登録の順）</summary>
        public List<BESyameiDetail> NohinsyoSyamei { get; set; } = new List<BESyameiDetail>();

        /// <summary>発行するプログラムの呼出元 ID</summary>
        public string ProgramKey { get; set; }

        /// <summary>
        /// 保存条件から設定を読みます。保存がないか読めないときは既定の設定です。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            m_ConditionNo = amc.ConditionNo;
            m_Settings = amc.ReadData<Settings>();
        }

        /// <summary>
        /// 設定を保存条件にします。
        /// </summary>
        public BEAMC GetBEAMC()
        {
            return BEAMC.Create("Delivery", m_ConditionNo, m_Settings);
        }
    }
}
