/*
 * Holds the filter settings for a general-ledger summary run: account IDs at three levels, remark
 * text filters, date and amount ranges, output and internal-transaction options, and an optional
 * set of counterpart account IDs. The constructor fills the reference and string members, so a
 * fresh instance has no null label setting or remark text, while the integer IDs stay at 0.
 * Validate runs every field check with throwOnError set to true and catches each
 * TormetoBEException on its own, so one call reports every failing field, and GetInvalidMessage
 * then returns the joined text. The static Validate helpers all route their checks through
 * ValidateItemHelper, which either throws or returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 総勘定元帳集計の条件
    /// </summary>
    [Serializable()]
    public class BEGeneralLedgerCalculateCondition : BusinessEntityBase {

        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        /// <summary>
        /// 主科目ID
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助中科目ID
        /// </summary>
        public int HojoId { get; set; }

        /// <summary>
        /// 小科目ID
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 雑科目の内訳を表示するか
        /// </summary>
        /// <value>True：雑科目内訳表示 False：表示しない</value>
        public bool IsShownBreakdownOfSundry { get; set; }

        /// <summary>
        /// 雑科目を分けて印刷するか
        /// </summary>
        /// <value>True：分けて印刷する False：分けて印刷しない</value>
        public bool IsSeparatedSundry { get; set; }
        
        /// <summary>
        /// 税込及び勘定通り出力するか
        /// </summary>
        /// <value>true：税込及び勘定通り出力する false：税込及び勘定通り出力しない</value>
        public bool IsInTax { get; set; }

        /// <summary>
        /// 明細最少化ラベル設定
        /// </summary>
        public LabelSetting LabelSetting { get; set; }

        /// <summary>
        /// 条件は「空白」で強制抽出するか
        /// </summary>
        /// <value>True：「空白」で強制抽出する False：「空白」で強制抽出しない</value>
        public bool IsRemEmpty { get; set; }

        /// <summary>
        /// 摘要区分
        /// </summary>
        public RemType RemType { get; set; }

        /// <summary>
        /// 摘要１
        /// </summary>
        public string RemString1 { get; set; }

        /// <summary>
        /// 摘要２
        /// </summary>
        public string RemString2 { get; set; }

        /// <summary>
        /// 集計予算の設定
        /// </summary>
        public YearMonthType BudgetCalc { get; set; }

        /// <summary>
        /// 集計日付（開始）
        /// </summary>
        public IntDate DateFrom { get; set; }

        /// <summary>
        /// 集計日付（終了）
        /// </summary>
        public IntDate DateTo { get; set; }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        public InTranTypeFlags InTranType { get; set; }

        /// <summary>
        /// 出力形式
        /// </summary>
        public CFCalcType CFCalcType { get; set; }

        /// <summary>
        /// データが０円の行の制御を有効にするか
        /// </summary>
        /// <value>true：無効にする false：有効のままにしておく</value>
        public bool IsData0Yen { get; set; }

        /// <summary>
        /// 相手科目条件を使用するか
        /// </summary>
        public bool UsedDetails { get; set; }

        /// <summary>
        /// 相手主科目ID
        /// </summary>
        public int MatchKmkId { get; set; }

        /// <summary>
        /// 相手補助中科目ID
        /// </summary>
        public int MatchHojoId { get; set; }

        /// <summary>
        /// 相手小科目ID
        /// </summary>
        public int MatchShoId { get; set; }

        /// <summary>
        /// 集計金額(開始)
        /// </summary>
        public decimal MoneyFrom { get; set; }

        /// <summary>
        /// 集計金額(終了)
        /// </summary>
        public decimal MoneyTo { get; set; }

        /// <summary>
        /// 相手科目が指定されているか
        /// </summary>
        public bool IsSpecifiedMatchKmk {
            get {
                // True as soon as any one of the three counterpart IDs is non-zero; for example
                // MatchKmkId 0, MatchHojoId 0 and MatchShoId 12 gives true. It reads only the IDs
                // and ignores UsedDetails, which is the flag Validate uses to decide whether to
                // check them.
                return 0 != MatchKmkId || 0 != MatchHojoId || 0 != MatchShoId;
            }
        }

        /// <summary>
        /// 総勘定元帳の集計条件
        /// </summary>
        public BEGeneralLedgerCalculateCondition() {
            // These defaults mean Validate's label-setting and text checks receive objects rather
            // than null. The remark strings start empty, which ValidateText accepts because
            // Validate passes allowEmpty as true. KmkId, HojoId and ShoId are not set and stay 0,
            // so they need real values before Validate, which passes each of them with 0 to
            // CheckGreater.
            LabelSetting = new LabelSetting();
            RemString1 = string.Empty;
            RemString2 = string.Empty;
            InTranType = InTranTypeFlags.None;
            CFCalcType = CFCalcType.Direct;
        }

        /// <summary>
        /// 集計金額条件の調整
        /// </summary>
        internal void AdjustFromTo() {
            // Orders the amount range in place: MoneyFrom 500 and MoneyTo 100 end as 100 and 500.
            // Equal values or an already ordered pair are left untouched. Validate does not call
            // this, so a caller that needs an ordered range must run it first.
            if (this.MoneyFrom > this.MoneyTo) {
                // The old upper bound is kept in a local because MoneyTo is overwritten on the
                // next line.
                decimal exchangedValue = this.MoneyTo;
                this.MoneyTo = this.MoneyFrom;
                this.MoneyFrom = exchangedValue;
            }
        }

        #region 検証
        /// <summary>
        /// 指定したIDが0より大きいかを検証する
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="itemName">選択された項目の表示名</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は常にfalse。（throwOnErrorがfalseに設定されている場合）</returns>
        public static bool ValidateId(int id, bool throwOnError, string itemName, object tag) {
            // The check is wrapped in a delegate so that ValidateItemHelper can run it and,
            // depending on throwOnError, either let the TormetoBEException escape or return false.
            // Validate relies on the throwing form.
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckGreater(id, 0, itemName, tag);
            });
        }

        /// <summary>
        /// 指定したオブジェクトが指定した列挙型の変数であるかを検証する
        /// </summary>
        /// <param name="target">値を検証するオブジェクト</param>
        /// <param name="enumType">列挙型の値を格納する変数を指定するType オブジェクト</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="itemName">選択された項目の表示名</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は常にfalse。（throwOnErrorがfalseに設定されている場合）</returns>
        public static bool ValidateEnumValue(object target, Type enumType, bool throwOnError, string itemName, object tag) {
            // The value is passed as object together with the Type it is checked against, so one
            // helper serves every enum this class checks.
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckEnum(target, enumType, itemName, tag);
            });
        }

        /// <summary>
        /// 指定したテキスト値が指定した最大文字数以下であるかを検証する
        /// </summary>
        /// <param name="target">文字列</param>
        /// <param name="maxlength">最大文字数</param>
        /// <param name="allowEmpty">空文字許可するか</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="itemName">選択された項目の表示名</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は常にfalse。（throwOnErrorがfalseに設定されている場合）</returns>
        public static bool ValidateText(string target, int maxlength, bool allowEmpty, bool throwOnError, string itemName, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Runs first, so a null string is reported by CheckNull before the empty and
                // length checks are reached.
                EntityValidator.CheckNull(target, itemName, tag);
                // Empty text is rejected only when the caller forbids it. Validate passes true for
                // both remark fields, so an empty remark passes and only the 256-character limit
                // applies.
                if (!allowEmpty) {
                    EntityValidator.CheckEmpty(target, itemName, tag);
                }
                EntityValidator.CheckLength(target, maxlength, itemName, tag);
            });
        }
        #endregion

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEGeneralLedgerCalculateCondition obj) {
            // The cast selects the base-class CopyTo(BusinessEntityBase) overload; without it the
            // call would bind back to this same method and recurse without end.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public BEGeneralLedgerCalculateCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (BEGeneralLedgerCalculateCondition)base.Clone();
        }

        /// <summary>
        /// 設定値での不整合項目に対するメッセージを取得
        /// </summary>
        /// <returns>不整合メッセージ</returns>
        public string GetInvalidMessage() {
            // Null if Validate has not run or its last run passed; it holds the joined failure
            // lines after a run that failed.
            return m_InvalidMessage;
        }


        /// <summary>
        /// 設定値のチェック
        /// </summary>
        /// <returns>チェック結果 true:チェック成功</returns>
        public bool Validate() {
            // m_InvalidMessage is reset here, so a message from an earlier failed run is not
            // returned after a successful one.
            m_InvalidMessage = null;
            // Collects one line per failed check. Each try block below stands alone, so a failure
            // in one field does not stop the remaining fields from being checked.
            var invalidMessage = new StringBuilder();
            try {
                BEGeneralLedgerCalculateCondition.ValidateId(KmkId, true, "主科目ID", KmkId);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEGeneralLedgerCalculateCondition.ValidateId(HojoId, true, "補助中科目ID", HojoId);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEGeneralLedgerCalculateCondition.ValidateId(ShoId, true, "小科目ID", ShoId);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                // The label setting goes through the shared BEAccCondition helper, with the object
                // itself as the tag.
                BEAccCondition.ValidateLabelSetting(LabelSetting, true, LabelSetting);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEGeneralLedgerCalculateCondition.ValidateEnumValue(RemType, typeof(RemType), true, "摘要区分", RemType);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                // Both remark filters may be empty but are limited to 256 characters.
                BEGeneralLedgerCalculateCondition.ValidateText(RemString1, 256, true, true, "摘要１", RemString1);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEGeneralLedgerCalculateCondition.ValidateText(RemString2, 256, true, true, "摘要２", RemString2);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEAccCondition.ValidateEnumValue(BudgetCalc, typeof(YearMonthType), true, "集計予算の設定", BudgetCalc);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                // Each date is checked alone here and again as a pair by the ValidateDateFromTo
                // call below, which gets DateTo as its tag.
                BEAccCondition.ValidateDate(DateFrom, true, "集計日付(開始)", DateFrom);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEAccCondition.ValidateDate(DateTo, true, "集計日付(終了)", DateTo);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEAccCondition.ValidateDateFromTo(DateFrom, DateTo, true, "集計日付(開始)", "集計日付(終了)", DateTo);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEAccCondition.ValidateInTranType(InTranType, true, "内部取引区分", InTranType);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            try {
                BEAccCondition.ValidateEnumValue(CFCalcType, typeof(CFCalcType), true, "出力形式", CFCalcType);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }
            // The counterpart IDs are checked only when UsedDetails is true. With it false, the
            // three Match IDs are not looked at here, even non-zero ones that make
            // IsSpecifiedMatchKmk true.
            if (this.UsedDetails) {
                try {
                    BEGeneralLedgerCalculateCondition.ValidateId(MatchKmkId, true, "相手主科目ID", MatchKmkId);
                }
                catch (TormetoBEException ex) {
                    invalidMessage.AppendLine(ex.Message);
                }
                try {
                    BEGeneralLedgerCalculateCondition.ValidateId(MatchHojoId, true, "相手補助中科目ID", MatchHojoId);
                }
                catch (TormetoBEException ex) {
                    invalidMessage.AppendLine(ex.Message);
                }
                try {
                    BEGeneralLedgerCalculateCondition.ValidateId(MatchShoId, true, "相手小科目ID", MatchShoId);
                }
                catch (TormetoBEException ex) {
                    invalidMessage.AppendLine(ex.Message);
                }
            }
            // Any collected text means at least one check failed; the lines, each ended by
            // AppendLine, become the stored message and the result is false.
            if (0 < invalidMessage.Length) {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion


    }
}
