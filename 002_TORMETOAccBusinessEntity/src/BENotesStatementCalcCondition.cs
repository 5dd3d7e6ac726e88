/*
 * Defines two aggregation-condition entities. BENotesStatementCalcKobetsuCondition carries a list
 * of BENotesStatementKmkEntry account conditions checked against a count of 4, and
 * BENotesStatementCalcCondition carries a nested BENotesStatementEntry. Both follow one pattern:
 * static Validate* methods wrap EntityValidator checks in ValidateItemHelper, and some delegate to
 * BENotesStatementHeader so that shared fields follow the header's rules. Each instance Validate
 * calls every static check with throwOnError true, gathers each TormetoBEException message line by
 * line, adds a check on the order of the dates and stores the text for GetInvalidMessage. Nested
 * entities are checked by their own Validate, and their collected text is rethrown as one
 * exception, so it appears inside the parent's message.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region ┃ 個々の科目明細用 ┃

    /// <summary>
    /// 個々の科目明細用データ VOクラスです。
    /// </summary>
    [Serializable]
    public class BENotesStatementCalcKobetsuCondition : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMgrMasterLock, IBuMasterLock
    {
        /// <summary>
        /// 情報マスタ名
        /// </summary>
        public const string MasterName = "個別明細集計条件";

        #region プロパティ

        /// <summary> 帳票内区切り区分の項目名です。 </summary>
        public const string PaperDivTypeCaption = "帳票内区切り区分";
        /// <summary> <see cref="PaperDivType"/>に対するバッキングストアです。 </summary>
        private Int32 m_PaperDivType;

        /// <summary> 会計区分IDの項目名です。 </summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary> <see cref="MgrId"/>に対するバッキングストアです。 </summary>
        private Int32 m_MgrId;

        /// <summary> 集計開始日の項目名です。 </summary>
        public const string FromDateCaption = "集計開始日";

        /// <summary> 集計終了日の項目名です。 </summary>
        public const string ToDateCaption = "集計終了日";

        /// <summary> 事業グループIDの項目名です。 </summary>
        public const string BuGroupIdCaption = "事業グループID";
        /// <summary> <see cref="BuGroupId"/>に対するバッキングストアです。 </summary>
        private Int32 m_BuGroupId;

        /// <summary> 税込出力の項目名です。 </summary>
        public const string TaxOutModeCaption = "税込出力";
        /// <summary> <see cref="TaxOutMode"/>に対するバッキングストアです。 </summary>
        private Boolean m_TaxOutMode;

        /// <summary> 科目条件の項目名です。 </summary>
        public const string KmkEntryListCaption = "科目条件";

        /// <summary> 科目条件の項目数です。 </summary>
        public const int KmkEntryListCount = 4;

        /// <summary> 仕訳区分の設定 (終了)の項目名です。 </summary>
        public const string JournalClassToCaption = "仕訳区分の設定 (終了)";

        /// <summary>
        /// 帳票内区切り区分を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 PaperDivType
        {
            get { return m_PaperDivType; }
            set { m_PaperDivType = value; }
        }

        /// <summary>
        /// 会計区分IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

        /// <summary>
        /// 集計開始日を取得または設定します。
        /// </summary>
        public IntDate FromDate { get; set; }

        /// <summary>
        /// 集計終了日を取得または設定します。
        /// </summary>
        public IntDate ToDate { get; set; }

        /// <summary>
        /// 事業グループIDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 BuGroupId
        {
            get { return m_BuGroupId; }
            set { m_BuGroupId = value; }
        }

        /// <summary>
        /// 税込出力を取得または設定します。
        /// </summary>
        public Boolean TaxOutMode
        {
            get { return m_TaxOutMode; }
            set { m_TaxOutMode = value; }
        }

        /// <summary>
        /// 科目条件を取得または設定します。
        /// </summary>
        public List<BENotesStatementKmkEntry> KmkEntryList { get; set; }

        /// <summary>
        /// 仕訳区分の設定 (終了)を取得または設定します。
        /// </summary>
        public JournalClass JournalClassTo{ get; set; }

        /// <summary> 内部取引消去の項目名です。 </summary>
        public const string InTranCalcCaption = "内部取引消去";
        /// <summary>
        /// 内部取引消去を取得または設定します。
        /// </summary>
        public Boolean InTranCalc{ get; set; }

        /// <summary> 内部取引区分の選択の項目名です。 </summary>
        public const string InTranTypeSelectCaption = "内部取引区分の選択";
        /// <summary>
        /// 内部取引区分の選択を取得または設定します。
        /// </summary>
        public InTranType InTranTypeSelect{ get; set; }

        #endregion

        #region インスタンス生成
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BENotesStatementCalcKobetsuCondition()
        {
            // Only KmkEntryList is created here; the dates, enums and NotesStatementEntry are left
            // at their defaults. The list starts empty rather than null, so the foreach in
            // ValidateKmkEntryList has a list to walk even before any entries are added.
            KmkEntryList = new List<BENotesStatementKmkEntry>();
        }
        #endregion
        #region メソッド

        #region 単項目チェック

        /// <summary>
        /// 帳票内区切り区分の妥当性を検証します。
        /// </summary>
        public static Boolean ValidatePaperDivType(Int32 paperDivType, Boolean throwOnError, object tag)
        {
            // Validate passes throwOnError as true and catches TormetoBEException, so each
            // check's message is collected rather than stopping the whole validation.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(paperDivType, PaperDivTypeCaption, tag);
                // PaperDivType is a plain Int32, not an enum, so its only range rule is this
                // comparison with 0. The default 0 of a new instance sits exactly on that
                // boundary.
                EntityValidator.CheckGreater<int>(paperDivType, 0, PaperDivTypeCaption, tag);
            });
        }

        /// <summary>
        /// 会計区分IDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateMgrId(Int32 mgrId, Boolean throwOnError, object tag)
        {
            // Delegates to BENotesStatementHeader.ValidateMgrId, so the accounting-division ID
            // follows the header's rule, and any change there also changes this check.
            return BENotesStatementHeader.ValidateMgrId(mgrId, throwOnError, tag);
        }
        /// <summary>
        /// 集計開始日の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateFromDate(IntDate fromDate, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(fromDate, FromDateCaption, tag);
                    // CheckDateEmpty receives false as its second argument along with the date.
                    // Together with CheckNull, this is the whole per-date check; whether FromDate
                    // comes before ToDate is checked only in the instance Validate.
                    EntityValidator.CheckDateEmpty(fromDate, false, FromDateCaption, tag);
                });
        }

        /// <summary>
        /// 集計終了日の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateToDate(IntDate toDate, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(toDate, ToDateCaption, tag);
                // Same two checks as ValidateFromDate, differing only in the caption, so a failure
                // message names the end date.
                EntityValidator.CheckDateEmpty(toDate, false, ToDateCaption, tag);
            });
        }

        /// <summary>
        /// 事業グループIDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateBuGroupId(Int32 buGroupId, Boolean throwOnError, object tag)
        {
            // Delegates to BENotesStatementHeader.ValidateBuGroupId, so the business-group ID
            // follows the same rule as the header.
            return BENotesStatementHeader.ValidateBuGroupId(buGroupId, throwOnError, tag);
        }

        /// <summary>
        /// 税込出力の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateTaxOutMode(Boolean taxOutMode, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(taxOutMode, TaxOutModeCaption, tag);
                });
        }

        /// <summary>
        /// 科目条件の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateKmkEntryList(List<BENotesStatementKmkEntry> kmkEntryList, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(kmkEntryList, KmkEntryListCaption, tag);
                    // KmkEntryListCount, which is 4, is passed as both count arguments. The same
                    // constant is the only place this class states how many entries it expects.
                    EntityValidator.CheckCollectionCount(kmkEntryList, KmkEntryListCount, KmkEntryListCount, KmkEntryListCaption, tag);

                    // 内包VOチェック
                    if (kmkEntryList != null)
                    {
                        // The foreach runs only when the list is not null, since iterating a null
                        // list would throw NullReferenceException rather than a TormetoBEException
                        // that Validate catches.
                        foreach (BENotesStatementKmkEntry entry in kmkEntryList)
                        {
                            // entry.Validate is BENotesStatementKmkEntry's own method, which
                            // collects its three ID checks. The first failing entry throws with
                            // that text, so later entries are not checked and the parent's message
                            // shows only one entry's errors.
                            if (!entry.Validate())
                            {
                                // 内包VOエラー
                                throw new TormetoBEException(entry.GetInvalidMessage());
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// 仕訳区分の設定 (終了)の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateJournaClassTo(JournalClass journalClassTo, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(journalClassTo, JournalClassToCaption, tag);
                // Same enum check pattern as the other enum fields, with the JournalClass type
                // passed so CheckEnum knows which enum to test the value against.
                EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引消去の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateInTranCalc(Boolean inTranCalc, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(inTranCalc, InTranCalcCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分の選択の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateInTranTypeSelect(InTranType inTranTypeSelect, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(inTranTypeSelect, InTranTypeSelectCaption, tag);
                // InTranTypeSelect gets the same null and enum checks, with typeof(InTranType)
                // passed as the enum type.
                EntityValidator.CheckEnum(inTranTypeSelect, typeof(InTranType), InTranTypeSelectCaption, tag);
            });
        }
        #endregion

        #region 一括チェック
        // エラーメッセージ格納用の変数
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効な内容のメッセージテキストを返します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call. It is empty before any call and
            // after a passing one, because the field starts empty and Validate resets it first.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティ値の妥当性を検証します。
        /// </summary>
        /// <remarks>
        /// 個々の明細集計パラメータのバリデートを行います
        /// </remarks>
        public Boolean Validate()
        {
            //エラー文言を宣言します
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

            //メッセージを初期化します。
            this.m_InvalidMessage = string.Empty;

            #region 単項目チェック

            // 帳票内区切り区分
            try { ValidatePaperDivType(this.PaperDivType, true, this.PaperDivType); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 会計区分ID
            try { ValidateMgrId(this.MgrId, true, this.MgrId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 集計開始日
            try { ValidateFromDate(this.FromDate, true, this.FromDate); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 集計終了日
            try { ValidateToDate(this.ToDate, true, this.ToDate); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 事業グループID
            try { ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 税込出力
            try { ValidateTaxOutMode(this.TaxOutMode, true, this.TaxOutMode); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 科目条件
            try { ValidateKmkEntryList(this.KmkEntryList, true, this.KmkEntryList); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 仕訳区分の設定(終了)
            try { ValidateJournaClassTo(this.JournalClassTo, true, this.JournalClassTo); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 内部取引消去
            try { ValidateInTranCalc(this.InTranCalc, true, this.InTranCalc); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 内部取引区分の選択
            try { ValidateInTranTypeSelect(this.InTranTypeSelect, true, this.InTranTypeSelect); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            #endregion

            #region 日付範囲チェック

            // The order check runs after all single-item checks, even when a date has already
            // failed them, so a bad date can produce both its own line and this one. The
            // comparison uses IntDate's < operator and is strict, so a ToDate equal to FromDate is
            // not reported here.
            if (this.ToDate < this.FromDate)
            {
                errorMessage.AppendLine("集計開始日を集計終了日よりも後の日付にすることはできません。");
            }

            #endregion

            #region エラーメッセージを取得します。

            //1件も条件にひっかからなかったら、エラーメッセージの長さは「0」になっています。

            //エラーメッセージの長さが「0」より大きいときだけ次の処理を行います。
            if (0 < errorMessage.Length)
            {
                //エラーメッセージを格納
                m_InvalidMessage = errorMessage.ToString();
                // Stores the joined lines and reports failure. For example, two failed single-item
                // checks plus a reversed date range leave three lines in m_InvalidMessage.
                return false;
            }

            #endregion

            // Reached only when no check added a line, so m_InvalidMessage stays as the empty
            // string set at the start.
            return true;
        }
        /// <summary>
        /// 自分のコピーを作成します。
        /// </summary>
        public new BENotesStatementCalcKobetsuCondition Clone()
        {
            // Hides the base Clone with new and casts its result to this type. A call through a
            // base-typed reference reaches the base method instead.
            return (BENotesStatementCalcKobetsuCondition)base.Clone();
        }

        /// <summary>
        /// 自分の内容を別のインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">内容をコピーする先のインスタンス</param>
        public void CopyTo(BENotesStatementCalcKobetsuCondition obj)
        {
            // Copies through the base implementation; the typed parameter only limits what callers
            // may pass.
            base.CopyTo(obj);
        }

        #endregion

        #region ロック状態プロパティ

        /// <summary>
        /// 会計ロック状態を取得または設定します。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 事業ロック状態を取得または設定します。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion

        #endregion
    }
    #endregion

    #region ┃ 集計実行用 ┃

    /// <summary>
    /// 集計実行用データ VOクラスです。
    /// </summary>
    [Serializable]
    public class BENotesStatementCalcCondition : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMgrMasterLock, IBuMasterLock
    {
        /// <summary>
        /// 情報マスタ名
        /// </summary>
        public const string MasterName = "明細集計条件";

        #region プロパティ

        /// <summary> 処理IDの項目名です。 </summary>
        public const string ProgramIdCaption = "処理ID";
        /// <summary> 処理IDの文字数です。 </summary>
        public const int ProgramIdLength = 4;

        /// <summary> 帳票番号の項目名です。 </summary>
        public const string PaperNumberCaption = "帳票番号";
        /// <summary> <see cref="PaperNumber"/>に対するバッキングストアです。 </summary>
        private NotesStatementPaperNumber m_PaperNumber;

        /// <summary> 集計開始日の項目名です。 </summary>
        public const string FromDateCaption = "集計開始日";

        /// <summary> 集計終了日の項目名です。 </summary>
        public const string ToDateCaption = "集計終了日";

        /// <summary> 会計区分管理グループ事業グループ事業条件の項目名です。 </summary>
        public const string NotesStatementEntryCaption = "会計区分管理グループ事業グループ事業条件";

        /// <summary> 税込出力の項目名です。 </summary>
        public const string TaxOutModeCaption = "税込出力";

        /// <summary> 0円科目出力の項目名です。 </summary>
        public const string ZeroOutModeCaption = "0円科目出力";

        /// <summary> 同一日付、同一金額の繰入元と繰入先の明細をまとめるかどうか 繰入順金額内訳の項目名です。 </summary>
        public const string IsGroupDetailsTogetherCaption = "同一日付、同一金額の繰入元と繰入先の明細をまとめるかどうか";

        /// <summary> 資金収支増減内訳の項目名です。 </summary>
        public const string CFCalcTypeCaption = "出力形式";

        /// <summary> 仕訳区分の設定 (終了)モードの項目名です。 </summary>
        public const string JournalClassToCaption = "仕訳区分の設定 (終了)";

        /// <summary> 内部取引消去の項目名です。 </summary>
        public const string InTranCalcCaption = "内部取引消去";

        /// <summary> 内部取引区分の選択の項目名です。 </summary>
        public const string InTranTypeSelectCaption = "内部取引区分の選択";

        /// <summary>
        /// Holds the joined error lines from the last Validate call and is reset to empty at the
        /// start of each call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 処理IDを取得または設定します。
        /// </summary>
        public string ProgramId { get; set; }

        /// <summary>
        /// 帳票番号を取得または設定します。
        /// </summary>
        public NotesStatementPaperNumber PaperNumber
        {
            get { return m_PaperNumber; }
            set { m_PaperNumber = value; }
        }
        /// <summary>
        /// 集計開始日を取得または設定します。
        /// </summary>
        public IntDate FromDate { get; set; }
        /// <summary>
        /// 集計終了日を取得または設定します。
        /// </summary>
        public IntDate ToDate { get; set; }

        /// <summary>
        /// 会計区分管理グループ事業グループ事業条件を取得または設定します。
        /// </summary>
        public BENotesStatementEntry NotesStatementEntry { get; set; }

        /// <summary>
        /// 税込出力を取得または設定します。
        /// </summary>
        public Boolean TaxOutMode { get; set; }

        /// <summary>
        /// 0円科目出力を取得または設定します。
        /// </summary>
        public Boolean ZeroOutMode { get; set; }

        /// <summary>
        /// 同一日付、同一金額の繰入元と繰入先の明細をまとめるかどうか 繰入順金額内訳を取得または設定します。
        /// </summary>
        public Boolean IsGroupDetailsTogether { get; set; }

        /// <summary>
        /// 資金収支増減内訳を取得または設定します。
        /// </summary>
        public CFCalcType CFCalcType { get; set; }

        /// <summary>
        /// 仕訳区分の設定 (終了)モードを取得または設定します。
        /// </summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>
        /// 内部取引消去を取得または設定します。
        /// </summary>
        public Boolean InTranCalc { get; set; }

        /// <summary>
        /// 内部取引区分の選択を取得または設定します。
        /// </summary>
        public InTranType InTranTypeSelect { get; set; }

        #endregion

        #region メソッド

        #region 単項目チェック

        /// <summary>
        /// 処理IDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateProgramId(string programId, Boolean throwOnError, object tag)
        {
            // The process-ID rule is delegated to BENotesStatementHeader.ValidateProgramId, so
            // this class and the header reject the same values.
            return BENotesStatementHeader.ValidateProgramId(programId, throwOnError, tag);
        }

        /// <summary>
        /// 帳票番号の妥当性を検証します。
        /// </summary>
        public static Boolean ValidatePaperNumber(NotesStatementPaperNumber paperNumber, Boolean throwOnError, object tag)
        {
            // Delegates to BENotesStatementHeader.ValidatePaperNumber, so the form number is held
            // to the header's rule.
            return BENotesStatementHeader.ValidatePaperNumber(paperNumber, throwOnError, tag);
        }

        /// <summary>
        /// 集計開始日の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateFromDate(IntDate fromDate, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(fromDate, FromDateCaption, tag);

                // 0101以上の値が正しい値
                EntityValidator.CheckDateEmpty(fromDate, false, FromDateCaption, tag);
            });
        }

        /// <summary>
        /// 集計終了日の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateToDate(IntDate toDate, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(toDate, ToDateCaption, tag);

                // 0101以上の値が正しい値
                EntityValidator.CheckDateEmpty(toDate, false, ToDateCaption, tag);
            });
        }

        /// <summary>
        /// 区グループ事業グループ事業条件の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateNotesStatementEntry(BENotesStatementEntry notesStatementEntry, Boolean throwOnError, object tag)
        {
            // Unlike the list check in the kobetsu class, this nested check has no null guard
            // around the nested Validate call; it relies on the CheckNull just before it.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(notesStatementEntry, NotesStatementEntryCaption, tag);
                // The nested entry's own Validate gathers all of its errors, and they are rethrown
                // together in one TormetoBEException.
                if (!notesStatementEntry.Validate())
                {
                    // The new exception carries only the nested message text. That text lands in
                    // the parent's errorMessage as one AppendLine block, which can itself span
                    // several lines.
                    throw new TormetoBEException(notesStatementEntry.GetInvalidMessage());
                }
            });
        }

        /// <summary>
        /// 税込出力の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateTaxOutMode(Boolean taxOutMode, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Like the other Boolean fields, TaxOutMode has only a CheckNull and no range or
                // enum check.
                EntityValidator.CheckNull(taxOutMode, TaxOutModeCaption, tag);
            });
        }

        /// <summary>
        /// 0円科目出力の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateZeroOutMode(Boolean zeroOutMode, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // ZeroOutMode follows the same single-check pattern as TaxOutMode, using its own
                // caption.
                EntityValidator.CheckNull(zeroOutMode, ZeroOutModeCaption, tag);
            });
        }
        /// <summary>
        /// 繰入順金額内訳の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateIsGroupDetailsTogether(Boolean isGroupDetailsTogether, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // IsGroupDetailsTogether follows the same single-check pattern, reported under its
                // long caption.
                EntityValidator.CheckNull(isGroupDetailsTogether, IsGroupDetailsTogetherCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支増減内訳の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateCFCalcType(CFCalcType cFcalctype, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(cFcalctype, CFCalcTypeCaption, tag);
                // typeof(CFCalcType) is passed so that CheckEnum tests the value against that
                // enum's type.
                EntityValidator.CheckEnum(cFcalctype, typeof(CFCalcType), CFCalcTypeCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳区分の設定 (終了)モードの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateJournaClassTo(JournalClass journalClassTo, Boolean throwOnError, Object tag)
        {
            // These are the same checks as the kobetsu class's ValidateJournaClassTo, but kept as
            // a separate copy, so a change to one does not reach the other.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(journalClassTo, JournalClassToCaption, tag);
                EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引消去の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateInTranCalc(Boolean inTranCalc, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(inTranCalc, InTranCalcCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分の選択の妥当性を検証します。
        /// </summary>
        public static Boolean ValidateInTranTypeSlect(InTranType inTranTypeSelect, Boolean throwOnError, Object tag)
        {
            // Validate below calls this method by exactly this name; the kobetsu class's
            // counterpart is named ValidateInTranTypeSelect.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(inTranTypeSelect, InTranTypeSelectCaption, tag);
                EntityValidator.CheckEnum(inTranTypeSelect, typeof(InTranType), InTranTypeSelectCaption, tag);
            });
        }
        #endregion

        #region 一括チェック

        /// <summary>
        /// 無効な内容のメッセージテキストを返します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text left by the last Validate call, which is empty until a call fails.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティ値の妥当性を検証します。
        /// </summary>
        /// <remarks>
        /// 明細集計条件のバリデートを行います
        /// </remarks>
        public Boolean Validate()
        {
            //エラー文言を宣言します
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

            //メッセージを初期化します。
            this.m_InvalidMessage = string.Empty;

            #region 単項目チェック
            // 処理ID
            try { ValidateProgramId(this.ProgramId, true, this.ProgramId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 帳票番号
            try { ValidatePaperNumber(this.PaperNumber, true, this.PaperNumber); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 集計開始日
            try { ValidateFromDate(this.FromDate, true, this.FromDate); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 集計終了日
            try { ValidateToDate(this.ToDate, true, this.ToDate); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 会計区分管理グループ事業グループ事業条件
            try { ValidateNotesStatementEntry(this.NotesStatementEntry, true, this.NotesStatementEntry); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 税込出力
            try { ValidateTaxOutMode(this.TaxOutMode, true, this.TaxOutMode); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 0円科目出力
            try { ValidateZeroOutMode(this.ZeroOutMode, true, this.ZeroOutMode); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 繰入順金額内訳
            try { ValidateIsGroupDetailsTogether(this.IsGroupDetailsTogether, true, this.IsGroupDetailsTogether); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 資金収支増減内訳
            try { ValidateCFCalcType(this.CFCalcType, true, this.CFCalcType); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 仕訳区分の設定 (終了)
            try { ValidateJournaClassTo(this.JournalClassTo, true, this.JournalClassTo); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 内部取引消去
            try { ValidateInTranCalc(this.InTranCalc, true, this.InTranCalc); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            // 内部取引区分の選択
            try { ValidateInTranTypeSlect(this.InTranTypeSelect, true, this.InTranTypeSelect); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            #endregion

            #region 日付範囲チェック

            // Same strict date-order check as in the kobetsu condition. It needs no try because it
            // only compares the dates and appends a line.
            if (this.ToDate < this.FromDate)
            {
                errorMessage.AppendLine("集計開始日を集計終了日よりも後の日付にすることはできません。");
            }

            #endregion

            #region エラーメッセージを取得します。

            //1件も条件にひっかからなかったら、エラーメッセージの長さは「0」になっています。

            //エラーメッセージの長さが「0」より大きいときだけ次の処理を行います。
            if (0 < errorMessage.Length)
            {
                //エラーメッセージを格納
                m_InvalidMessage = errorMessage.ToString();
                // Returns false with every gathered line stored. The nested entry's lines are
                // included as one block where that entry failed.
                return false;
            }

            #endregion

            // Reached only when every check passed and the date range is in order.
            return true;
        }

        /// <summary>
        /// 自分のコピーを作成します。
        /// </summary>
        public new BENotesStatementCalcCondition Clone()
        {
            // Same new-and-cast pattern as the other entities, so the result has this static type
            // only when the base returns this runtime type.
            return (BENotesStatementCalcCondition)base.Clone();
        }

        /// <summary>
        /// 自分の内容を別のインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">内容をコピーする先のインスタンス</param>
        public void CopyTo(BENotesStatementCalcCondition obj)
        {
            // Copies through the base implementation, like the CopyTo of the other entities in
            // this file.
            base.CopyTo(obj);
        }

        #endregion

        #region ロック状態プロパティ

        /// <summary>
        /// 会計ロック状態を取得または設定します。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 事業ロック状態を取得または設定します。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion

        #endregion
    }
    #endregion
}
