/*
 * Carries the output options chosen for producing periodic documents: the list of document kinds,
 * several bool flags and a KmkExpandCondition value. Only the kind list is validated. Validate
 * wraps ValidatePeriodicPapersKindList in a try, stores any message for GetInvalidMessage and
 * returns false. The bool flags and KmkExpandCondition pass without any check.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <remarks>出力条件</remarks>
    [Serializable]
    public class BEPeriodicPapersCondition : BusinessEntityBase
    {
        /// <summary>マスタ名</summary>
        public const string MasterName = "出力条件";
        /// <summary>定期提出書類</summary>
        public const string PeriodicPapersKindListCaption = "定期提出書類";

        /// <summary>金額集計</summary>
        public const string CalcMoneyModeCaption = "金額集計";

        /// <summary>科目体系反映</summary>
        public const string ReflectKmkModeCaption = "科目体系反映";

        /// <summary>税込出力</summary>
        public const string TaxOutModeCaption = "税込出力";

        /// <summary>0科目出力</summary>
        public const string ZeroOutModeCaption = "0科目出力";

        /// <summary>出力科目内容の設定</summary>
        public const string KmkExpandConditionCaption = "出力科目内容の設定";

        /// <summary>内部取引消去</summary>
        public const string InTranCalcCaption = "内部取引消去";

        /// <summary>   定期提出書類</summary>
        public System.Collections.Generic.List<PeriodicPapersKind> PeriodicPapersKindList { get; set; }

        /// <summary>   金額集計</summary>
        public bool CalcMoneyMode { get; set; }

        /// <summary>   科目体系反映</summary>
        public bool ReflectKmkMode { get; set; }

        /// <summary>   税込出力</summary>
        public bool TaxOutMode { get; set; }

        /// <summary>   0科目出力</summary>
        public bool ZeroOutMode { get; set; }

        /// <summary>   出力科目内容の設定</summary>
        public KmkExpandCondition KmkExpandCondition { get; set; }

        /// <summary>   内部取引消去</summary>
        public bool InTranCalc { get; set; }

        /// <summary>
        /// 入力チェック : 定期提出書類
        /// </summary>
        /// <param name="periodicPapersKindList">定期提出書類</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePeriodicPapersKindList(System.Collections.Generic.List<PeriodicPapersKind> periodicPapersKindList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null, count and per-item enum checks run in this order inside one helper
                // call. The count check is given 1 and null as its bounds.
                EntityValidator.CheckNull(periodicPapersKindList, PeriodicPapersKindListCaption, tag);
                EntityValidator.CheckCollectionCount(periodicPapersKindList, 1, null, PeriodicPapersKindListCaption, tag);
                // Each element is checked against typeof(PeriodicPapersKind) with the list's
                // caption. An error therefore names the list, not the position of the bad entry.
                foreach (var periodicPapersKind in periodicPapersKindList)
                {
                    EntityValidator.CheckEnum(periodicPapersKind, typeof(PeriodicPapersKind), PeriodicPapersKindListCaption, tag);
                }
            });
        }

        /// <summary>
        /// <see cref="BEPeriodicPapersCondition"/>が妥当かどうかを返す
        /// </summary>
        /// <include path='doc/item[@name="Validate"]/*' />
        public bool Validate()
        {
            StringBuilder invalid = new StringBuilder();
            // The message is reset first, so GetInvalidMessage reflects only this call.
            m_InvalidMessage = string.Empty;

            // The list itself is passed as tag. Only TormetoBEException is caught.
            try { ValidatePeriodicPapersKindList(this.PeriodicPapersKindList, true, this.PeriodicPapersKindList); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validate writes this field, and GetInvalidMessage reads it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Starts with an empty list instead of null so items can be added right away. The setter
        /// is public, so a caller can still replace the list with null, and
        /// ValidatePeriodicPapersKindList checks for that.
        /// </summary>
        public BEPeriodicPapersCondition()
        {
            PeriodicPapersKindList = new System.Collections.Generic.List<PeriodicPapersKind>();
        }

        /// <include path='doc/item[@name="GetInvalidMessage"]/*' />
        public string GetInvalidMessage()
        {
            // Returns the message from the last Validate call, or an empty string.
            return m_InvalidMessage;
        }

        /// <include path='doc/item[@name="CopyTo"]/*' />
        public void CopyTo(BEPeriodicPapersCondition obj)
        {
            // The copying is done entirely by BusinessEntityBase.CopyTo; this overload only
            // narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <include path='doc/item[@name="Clone"]/*' />
        public new BEPeriodicPapersCondition Clone()
        {
            // Hides the base Clone and returns a typed result. The cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEPeriodicPapersCondition)base.Clone();
        }
    }
}
