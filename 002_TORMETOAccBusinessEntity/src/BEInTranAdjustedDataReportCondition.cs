/*
 * Holds the filter for the internal-transaction elimination summary and checks it before the
 * filter is used. Validate runs five per-item checks in a fixed order: kind, type, fiscal-period
 * class, journal class, and the accounting-class and business-ID pair. It joins their messages and
 * stores the result, which GetInvalidMessage returns afterwards. Three of the checks reuse the
 * static rules of BEInTranAdjustedData, so changing those rules changes what this condition
 * accepts. The journal-class and accounting-class rules live in this class. Each per-item wrapper
 * calls its rule with throwOnError set to true and turns a caught TormetoBEException into text
 * through MessageTool.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 内部取引消去集計条件
    /// </summary>
    [Serializable()]
    public class BEInTranAdjustedDataReportCondition : BusinessEntityBase
    {

        #region フィールド定義

        /// <summary>
        /// Holds the text built by the most recent Validate call. It stays empty until Validate
        /// finds a problem and is cleared at the start of every call.
        /// </summary>
        string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// 消去調整データの種類
        /// </summary>
        public InTranKind Kind { get; set; }

        /// <summary>
        /// 消去時データ内個別区分
        /// </summary>
        public InTranType Type { get; set; }

        /// <summary>
        /// 決算期区分
        /// </summary>
        public InZanYear InZanYear { get; set; }

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public JournalClass JournalClass { get; set; }

        /// <summary>
        /// 会計区分&amp;事業ID
        /// </summary>
        public MgrBuCondition MgrBuCondition { get; set; }

        /// <summary>
        /// 金額0円を集計から除外するかどうか
        /// </summary>
        public bool IsOmit0Yen { get; set; }

        /// <summary>
        /// 補助科目を除外するかどうか
        /// </summary>
        public bool IsOmitHojo { get; set; }

        #endregion

        #region メソッド

        /// <summary>
        /// 無効時のメッセージを取得します。
        /// </summary>
        /// <returns>無効時のメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Reflects only the last Validate run, so it is empty before any call and after a run
            // that passes.
            return m_InvalidMessage;
        }

        /// <summary>
        /// ターゲットオブジェクトに自身をコピーします。
        /// </summary>
        /// <param name="obj">ターゲットオブジェクト</param>
        public void CopyTo(BEInTranAdjustedDataReportCondition obj)
        {
            // Typed entry point that hands all copying to the base class; nothing in this class
            // copies members itself.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEInTranAdjustedDataReportCondition Clone()
        {
            // Hides the base Clone and returns a typed result; the cast succeeds only while the
            // base returns an instance of this class.
            return (BEInTranAdjustedDataReportCondition)base.Clone();
        }

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {

            // The message order always follows the call order below, whatever order the properties
            // were set in.
            StringBuilder invalidMessage = new StringBuilder();
            // Clearing first keeps a message from an earlier failed run from surviving a later run
            // that passes.
            m_InvalidMessage = string.Empty;

            // 消去調整データの種類
            invalidMessage.Append(this.ValidateKind());

            // 消去時データ内個別区分
            invalidMessage.Append(this.ValidateType());
            //決算期区分
            invalidMessage.Append(this.ValidateInZanYear());

            // The journal-class rule also refuses JournalClass.Zan, even though Zan is a defined
            // enum value.
            invalidMessage.Append(ValidateJournalClass());

            // 会計区分＆事業ID
            invalidMessage.Append(ValidateMgrBuCondition());

            // Each wrapper returns an empty string on success, so any length here means at least
            // one item failed. IsOmit0Yen and IsOmitHojo are not checked at all.
            if (invalidMessage.Length > 0)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 会計区分＆事業IDを検証します
        /// </summary>
        /// <param name="mgrBuCondition">会計区分＆事業ID</param>
        /// <param name="throwOnError">エラー時例外スロー要求</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>True: 正常 / False: Nullエラーなど</returns>
        /// <exception cref="TormetoBEException">不正な値が指定された時</exception>
        private static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, string itemName, object tag) {
            // With throwOnError true the helper lets the TormetoBEException escape; the instance
            // wrapper relies on that to build its message.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
                // The two checks below read Type and Id, so they must stay after this null check.
                EntityValidator.CheckNull(mgrBuCondition, itemName, tag);
                // 会計区分＆事業IDの種類
                EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), itemName, tag);
                // ＩＤ
                EntityValidator.CheckGreater(mgrBuCondition.Id, 0, itemName, tag);
            });
        }

        /// <summary>
        /// 仕訳区分の値を検証します。
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException"></exception>
        private static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Enumの有効性チェック
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), "仕訳区分", tag);

                // Runs after CheckEnum, so only defined values reach this switch; every value
                // other than Zan falls through and passes.
                switch (journalClass)
                {
                    // 期首残は指定できない
                    case JournalClass.Zan:
                        throw new TormetoBEEnumException("仕訳区分", $"{"仕訳区分"}にJournalClass.Zan(期首残高)を設定することはできません。", tag);
                }
            });
        }

        /// <summary>
        /// 会計区分&事業ID条件を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateMgrBuCondition() {
            string errMsg = string.Empty;
            try {
                // Passes the condition object itself as the tag, where the other wrappers in this
                // class pass null.
                ValidateMgrBuCondition(this.MgrBuCondition, true, "会計区分＆事業ID", this.MgrBuCondition);
            }
            catch (TormetoBEException tormetoBEException) {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                // Both returns give the same variable, so the method yields either the formatted
                // message or an empty string.
                return errMsg;
            }
            return errMsg;
        }

        /// <summary>
        /// 内部取引消去の種類を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateKind()
        {
            string errMsg = string.Empty;
            try
            {
                // Uses the adjusted-data entity's rule for Kind, so the condition accepts exactly
                // what that entity accepts.
                BEInTranAdjustedData.ValidateKind(this.Kind, true, null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                return errMsg;
            }
            return errMsg;
        }

        /// <summary>
        /// 消去時データ内個別区分を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateType()
        {
            string errMsg = string.Empty;
            try
            {
                // Same pattern as Kind, applied to Type through the entity's own rule.
                BEInTranAdjustedData.ValidateType(this.Type, true, null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                return errMsg;
            }
            return errMsg;
        }

        /// <summary>
        /// 決算期区分を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateInZanYear()
        {
            string errMsg = string.Empty;
            try
            {
                // Same pattern again for InZanYear.
                BEInTranAdjustedData.ValidateInZanYear(this.InZanYear, true, null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                return errMsg;
            }
            return errMsg;
        }

        /// <summary>
        /// 仕訳区分条件を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateJournalClass()
        {
            string errMsg = string.Empty;
            try
            {
                // Calls the static overload above; the two ValidateJournalClass methods share a
                // name and differ only in their parameters.
                ValidateJournalClass(this.JournalClass, true, null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                return errMsg;
            }
            return errMsg;
        }


        #endregion
    }
}
