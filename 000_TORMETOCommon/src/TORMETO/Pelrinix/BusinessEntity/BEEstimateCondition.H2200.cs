/*
 * Adds the estimate form options to BEEstimateCondition and holds the save half of its round trip.
 * GetBEAMC binary-serializes the whole object, including the saved totalling condition. The two
 * [NonSerialized] fields keep the per-run system info and company name out of the saved bytes.
 * CopyEstimateSettings is the step that Initialize, in the other part, uses to take the saved form
 * options into this instance.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEEstimateCondition
    {
        /// <summary>
        /// Explicit backing fields are used so that [NonSerialized] can be applied. The SysInfo
        /// property reads and writes through this field.
        /// </summary>
        [NonSerialized]
        private BESysInfo m_SysInfo;

        [NonSerialized]
        private BESyameiDetail m_MitsumorisyoSyamei;

        /// <summary>見積書の様式（BEEstimate.PrintType、101 以上は登録された様式の番号 + 101）</summary>
        public short PrintType { get; set; } = (short)BEEstimate.PrintType.MEI_HYOJI;

        /// <summary>先方担当者名があれば、あて名に先方担当者名（と先方担当者の敬称）を印字するなら true</summary>
        public bool IsSenpoTantosya { get; set; } = true;

        /// <summary>自社名を印字するなら true（応用紙の出力項目）</summary>
        public bool IsCompanyName { get; set; } = true;

        /// <summary>得意先コードを印字するなら true（応用紙の出力項目）</summary>
        public bool IsTokuisakiCode { get; set; } = true;

        /// <summary>合計行の印刷条件（応用紙）</summary>
        public BEPrintTotalCondition TotalCondition { get; set; } = new BEPrintTotalCondition();

        /// <summary>保存の呼出元（プログラム）ID</summary>
        public string ProgramKey { get; set; }

        /// <summary>システム管理情報（出力のときに渡します。保存しません）</summary>
        public BESysInfo SysInfo
        {
            get { return m_SysInfo; }
            set { m_SysInfo = value; }
        }

        /// <summary>見積書に印字する自社名（出力のときに渡します。保存しません）</summary>
        public BESyameiDetail MitsumorisyoSyamei
        {
            get { return m_MitsumorisyoSyamei; }
            set { m_MitsumorisyoSyamei = value; }
        }

        /// <summary>
        /// 見積書の設定（様式・先方担当者・合計行）を保存用のパラメータ情報（条件番号 0）にします。
        /// </summary>
        public BEAMC GetBEAMC()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, this);
                // Every save made here carries condition number 0, whatever the program key.
                return new BEAMC() { ProgramId = this.ProgramKey, ConditionNo = 0, Data = stream.ToArray() };
            }
        }

        /// <summary>保存されていた見積書の設定を写します（null なら何もしません）。</summary>
        private void CopyEstimateSettings(BEEstimateCondition saved)
        {
            if (saved == null)
            {
                return;
            }
            // A missing saved Condition keeps the current one, but a missing TotalCondition is
            // replaced with a new empty one rather than kept.
            this.Condition = saved.Condition ?? this.Condition;
            this.PrintType = saved.PrintType;
            this.IsSenpoTantosya = saved.IsSenpoTantosya;
            this.IsCompanyName = saved.IsCompanyName;
            this.IsTokuisakiCode = saved.IsTokuisakiCode;
            this.TotalCondition = saved.TotalCondition ?? new BEPrintTotalCondition();
        }
    }
}
