/*
 * Represents an allocation pattern master row: its code, name, kana, mode settings, update time,
 * preferred account setting and lock types, together with a list of BEAllocationSource rows.
 * Validate checks the pattern's own fields through static per-field validators, gathering every
 * failure into one message. Only when all of them pass does it validate the source rows, stopping
 * at the first failing one and taking its message. JudgeTaxClassUpdated inspects the source rows'
 * tax class ids to decide whether a batch of tax class revisions applies to the pattern. Clone
 * goes through the base serializer-based copy.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦パターンエンティティクラス。
    /// </summary>
    [Serializable]
    public class BEAllocationPattern : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, IMasterCodeAndName, Interfaces.IMasterKana
    {
        #region 定数

        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = "AllocationPattern";

        /// <summary>
        /// テーブル日本語名
        /// </summary>
        public const string MasterName = "配賦パターン";

        ///<summary>IDの日本語名</summary>
        public const string IdCaption = "配賦パターンID";

        ///<summary>コードの日本語名</summary>
        public const string CodeCaption = "コード";

        /// <summary>
        /// コードの長さ
        /// </summary>
        public const int CodeLength = 4;

        ///<summary>名称の日本語名</summary>
        public const string NameCaption = "配賦パターン名";

        /// <summary>
        /// 名称の長さ
        /// </summary>
        public const int NameLength = 40;

        ///<summary>ｶﾅ索引の日本語名</summary>
        public const string KanaCaption = "ｶﾅ索引";

        /// <summary>
        /// ｶﾅ索引の長さ
        /// </summary>
        public const int KanaLength = 5;

        ///<summary>配賦方式の日本語名</summary>
        public const string AllocationModeCaption = "配賦選択";

        ///<summary>配賦基準使用の日本語名</summary>
        public const string UseAllocationBasisModeCaption = "配賦基準の使用";

        ///<summary>伝票起票単位の日本語名</summary>
        public const string AllocationSplitModeCaption = "伝票起票単位";

        ///<summary>仮科目使用の日本語名</summary>
        public const string AllocationTempKmkUseModeCaption = "仮科目の使用";

        ///<summary>更新日付時間の日本語名</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        ///<summary>優先配賦先科目の日本語名</summary>
        public const string PriorKmkCaption = "優先配賦先科目";

        #endregion  // 定数

        #region メンバー変数

        /// <summary>
        /// 無効な入力情報へのエラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 会計区分単位のロック制御の種類
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 事業単位のロック制御の種類
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 主科目単位のロック制御の種類
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 配賦パターンID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// コード
        /// </summary>
        private string m_Code = string.Empty;

        /// <summary>
        /// 名称
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// ｶﾅ索引
        /// </summary>
        private string m_Kana = string.Empty;

        /// <summary>
        /// 配賦方式
        /// </summary>
        private AllocationMode m_AllocationMode = AllocationMode.Free;

        /// <summary>
        /// 配賦基準使用
        /// </summary>
        private bool m_UseAllocationBasisMode = true;

        /// <summary>
        /// 伝票起票単位
        /// </summary>
        private AllocationSplitMode m_AllocationSplitMode;

        /// <summary>
        /// 仮科目使用
        /// </summary>
        private AllocationTempKmkUseMode m_AllocationTempKmkUseMode;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 優先配賦先科目
        /// </summary>
        private PriorKmk m_PriorKmk;

        #endregion  // メンバー変数

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public BEAllocationPattern()
        {
            // The list starts empty rather than null because Validate and JudgeTaxClassUpdated use
            // it without a null check; setting it to null through the setter makes those calls
            // throw once they reach it.
            this.AllocationSourceList = new List<BEAllocationSource>();
            // MgrLockType is not assigned here and keeps its enum type's default value.
            this.BuLockType = MasterLockType.None;
            this.KmkLockType = MasterLockType.None;
        }

        #endregion  // コンストラクタ

        #region プロパティ

        /// <summary>
        /// 配賦元情報リスト
        /// </summary>
        public List<BEAllocationSource> AllocationSourceList { get; set; }

        #endregion  // プロパティ

        #region バリデートメソッド

        /// <summary>
        /// IDのバリデートメソッド。
        /// </summary>
        /// <param name="id">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Every validator here follows the same pattern: the checks run in a lambda, and
            // ValidateItemHelper uses throwOnError to choose between throwing and returning false.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(id, IdCaption, tag);
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                });
        }

        /// <summary>
        /// コードのバリデートメソッド。
        /// </summary>
        /// <param name="code">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // Checks run in this order: null, length against CodeLength (4), empty,
                    // half-width characters, then spaces.
                    EntityValidator.CheckNull(code, CodeCaption, tag);
                    EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                    EntityValidator.CheckEmpty(code, CodeCaption, tag);
                    EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                    AccEntityValidator.CheckSpace(code, CodeCaption, tag);
                });
        }

        /// <summary>
        /// 名称のバリデートメソッド。
        /// </summary>
        /// <param name="name">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // Name gets the same null, length and empty checks as Code, with NameLength
                    // 40, but no character-width or space check.
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                    EntityValidator.CheckEmpty(name, NameCaption, tag);
                });
        }

        /// <summary>
        /// ｶﾅ索引のバリデートメソッド。
        /// </summary>
        /// <param name="kana">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // Kana has no CheckEmpty call, unlike Code and Name, and its width check runs
                    // before the length check against KanaLength 5.
                    EntityValidator.CheckNull(kana, KanaCaption, tag);
                    EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
                    EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                });
        }

        /// <summary>
        /// 配賦方式のバリデートメソッド。
        /// </summary>
        /// <param name="allocationMode">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateAllocationMode(AllocationMode allocationMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // An enum variable can hold any value of its underlying type, such as
                    // (AllocationMode)99, so the value is handed to CheckEnum together with its
                    // type.
                    EntityValidator.CheckNull(allocationMode, AllocationModeCaption, tag);
                    EntityValidator.CheckEnum(allocationMode, typeof(AllocationMode), AllocationModeCaption, tag);
                });
        }

        /// <summary>
        /// 伝票起票単位のバリデートメソッド。
        /// </summary>
        /// <param name="allocationSplitMode">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateAllocationSplitMode(AllocationSplitMode allocationSplitMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // Only the enum check is applied; this field starts at its type's default
                    // value, while AllocationMode starts at Free.
                    EntityValidator.CheckEnum(allocationSplitMode, typeof(AllocationSplitMode), AllocationSplitModeCaption, tag);
                });
        }

        /// <summary>
        /// 仮科目使用のバリデートメソッド。
        /// </summary>
        /// <param name="allocationTempKmkUseMode">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateAllocationTempKmkUseMode(AllocationTempKmkUseMode allocationTempKmkUseMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckEnum(allocationTempKmkUseMode, typeof(AllocationTempKmkUseMode), AllocationTempKmkUseModeCaption, tag);
                });
        }

        /// <summary>
        /// 更新日付時間のバリデートメソッド。
        /// </summary>
        /// <param name="updateTime">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // Only CheckNull is applied; the time is not compared with any range.
                    EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
                });
        }

        /// <summary>
        /// 優先配賦先科目のバリデートメソッド。
        /// </summary>
        /// <param name="priorKmk">バリデートする値</param>
        /// <param name="throwOnError">例外をスローするかどうか</param>
        /// <param name="tag">Tagプロパティに設定する値</param>
        /// <returns>整合性確認の結果</returns>
        public static bool ValidatePriorKmk(PriorKmk priorKmk, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // As with the split and temporary-account modes, only CheckEnum is applied.
                    EntityValidator.CheckEnum(priorKmk, typeof(PriorKmk), PriorKmkCaption, tag);
                });
        }


        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 配賦パターン情報エンティティにセットされた各プロパティ値の妥当性を確認します。
        /// </summary>
        /// <returns>入力情報が妥当な場合 true、逆の場合 false</returns>
        /// <remarks>
        /// 各プロパティ毎のエラーチェックを行います。エラー発生時は、例外をスローせず、
        /// 入力エラーが発生した箇所の情報を GetInvalidMessage で取得することができます。
        /// </remarks>
        public bool Validate()
        {
            // Own-field messages gather here; source-row messages are never added to this builder.
            StringBuilder errorMsg = new StringBuilder();
            // Cleared first so a passing run leaves GetInvalidMessage empty.
            this.m_InvalidMessage = string.Empty;

            // 「ID」チェック
            try
            {
                // Each field is validated in its own try block with the value as tag, so every
                // failing field adds a line instead of stopping the run.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「コード」チェック
            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「名称」チェック
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「ｶﾅ索引」チェック
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「配賦方式」チェック
            try
            {
                ValidateAllocationMode(this.AllocationMode, true, this.AllocationMode);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「伝票起票単位」チェック
            try
            {
                ValidateAllocationSplitMode(this.AllocationSplitMode, true, this.AllocationSplitMode);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「仮科目使用」チェック
            try
            {
                ValidateAllocationTempKmkUseMode(this.AllocationTempKmkUseMode, true, this.AllocationTempKmkUseMode);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「更新日付時間」チェック
            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            // 「優先配賦先科目」チェック
            try
            {
                // UseAllocationBasisMode and the lock types have no check in this sequence.
                ValidatePriorKmk(this.PriorKmk, true, this.PriorKmk);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }


            // Any own-field failure ends validation here, so the source rows are not validated and
            // the message holds only the pattern's own lines.
            if (errorMsg.Length > 0)
            {
                this.m_InvalidMessage = errorMsg.ToString();
                return false;
            }
            else
            {
                // 配賦パターン情報エンティティの子配下の配賦元情報の Validate を実行。
                var allocationSource = this.AllocationSourceList.Find((entry) => { return !entry.Validate(); });

                // Find calls Validate on each source row in list order and stops at the first that
                // returns false, so later rows are not validated. For example, with rows A valid,
                // B invalid and C invalid, A and B are validated and C is skipped.
                if (allocationSource != null)
                {
                    // The failing row's message replaces the pattern's message rather than being
                    // appended to it, so only that one row's text is reported.
                    this.m_InvalidMessage = allocationSource.GetInvalidMessage();
                    return false;
                }

                // Reached when every own field and every source row passes; an empty list counts
                // as passing.
                return true;
            }
        }

        /// <summary>
        /// 無効な入力情報へのエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Returns either the pattern's own lines or one source row's message, whichever the
            // latest Validate stored.
            return this.m_InvalidMessage;
        }
        #endregion  // IBusinessEntityBase メンバ

        #region プロパティ
        /// <summary>
        /// 配賦パターンID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// コード
        /// </summary>
        [ToStringParameter]
        public string Code
        {
            get { return this.m_Code; }
            // Null becomes an empty string and trailing whitespace is trimmed, so Code is never
            // null and validators see the trimmed text. For example, "ABCD  " is stored as "ABCD",
            // four characters, which fits CodeLength. Leading spaces are kept.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return this.m_Name; }
            // Follows the same null-to-empty and trailing-trim rule as Code, so the NameLength
            // check counts characters after trimming.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// ｶﾅ索引
        /// </summary>
        public string Kana
        {
            get { return this.m_Kana; }
            // Follows the same rule again; a value of only spaces is stored as an empty string.
            set { this.m_Kana = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 配賦方式
        /// </summary>
        public AllocationMode AllocationMode
        {
            get { return this.m_AllocationMode; }
            set { this.m_AllocationMode = value; }
        }

        /// <summary>
        /// 配賦基準使用
        /// </summary>
        public bool UseAllocationBasisMode
        {
            get { return this.m_UseAllocationBasisMode; }
            set { this.m_UseAllocationBasisMode = value; }
        }

        /// <summary>
        /// 伝票起票単位
        /// </summary>
        public AllocationSplitMode AllocationSplitMode
        {
            get { return this.m_AllocationSplitMode; }
            set { this.m_AllocationSplitMode = value; }
        }

        /// <summary>
        /// 仮科目使用
        /// </summary>
        public AllocationTempKmkUseMode AllocationTempKmkUseMode
        {
            get { return this.m_AllocationTempKmkUseMode; }
            set { this.m_AllocationTempKmkUseMode = value; }
        }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        /// <summary>
        /// 優先配賦先科目
        /// </summary>
        public PriorKmk PriorKmk
        {
            get { return this.m_PriorKmk; }
            set { this.m_PriorKmk = value; }
        }

        #endregion  // プロパティ

        #region ディープコピー

        #region CopyTo

        /// <summary>
        /// 配賦パターン情報エンティティの内容を指定されたオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">対象の配賦パターン情報エンティティ</param>
        public void CopyTo(BEAllocationPattern obj)
        {
            // Copying is delegated entirely to the base class.
            base.CopyTo(obj);
        }

        #endregion // CopyTo

        #region Clone

        /// <summary>
        /// ディープコピーを作成します。
        /// </summary>
        /// <returns>配賦パターン情報エンティティのディープコピー</returns>
        /// <remarks>目的にあったコピー処理で使用してください。</remarks>
        public new BEAllocationPattern Clone()
        {
            // Uses the base CloneBySerializer rather than base.Clone, which
            // BEAllocationDestination uses; the cast returns the derived type.
            return (BEAllocationPattern)(base.CloneBySerializer());
        }

        #endregion // Clone

        #endregion // ディープコピー

        #region IMasterEntity メンバ

        /// <summary>
        /// メッセージ表示用の名称を取得する読み取り専用プロパティ。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the label as the pattern caption and a space, then the code and name in
                // brackets; for example, Code "A001" and Name "本社" give "配賦パターン [A001 本社]".
                StringBuilder bufMsg = new StringBuilder();
                bufMsg.Append("配賦パターン" + " ");
                bufMsg.Append("[" + this.Code + " ");
                bufMsg.Append(this.Name + "]");
                return bufMsg.ToString();
            }
        }

        #endregion  // IMasterEntity メンバ

        /// <summary>
        /// 引数で指定した消費税区分の更新が、配賦元行の税区分に該当するかどうか判定する。
        /// </summary>
        /// <param name="updateTaxClasses">更新対象消費税区分リスト</param>
        /// <returns>配賦元行の税区分が更新対象消費税区分に含まれ、更新してよい場合 true</returns>
        internal bool JudgeTaxClassUpdated(IEnumerable<BETaxClass> updateTaxClasses)
        {
            // 配賦元リスト判定
            if (!this.AllocationSourceList
                    .Where(source => source.TaxClassId > 0)
                    .Any(source => updateTaxClasses.Any(taxClass => taxClass.Id == source.TaxClassId)))
            {
                // The first check returns false unless at least one source row with a TaxClassId
                // above 0 uses a class whose Id is among updateTaxClasses. An empty source list,
                // or one whose rows all have tax class 0, always gives false.
                return false;
            }

            // 同一科目内に、更新対象の税区分と改訂後の税区分の両方を持つ配賦元行がある場合は対象としない
            // 税区分を指定していない配賦元行は判定に含めない
            foreach (var group in this.AllocationSourceList.Where(target => target.TaxClassId != 0).GroupBy(source => Tuple.Create(source.KmkId, source.HojoId, source.ShoId)))
            {
                // Rows in one group share KmkId, HojoId and ShoId, and every update class is
                // tested against every group. updateTaxClasses is enumerated again for each group,
                // so a lazily built sequence is re-evaluated each time.
                foreach (var taxClass in updateTaxClasses)
                {
                    // For example, with an update class of Id 10 and RevisedId 11, a group holding
                    // one row with tax class 10 and another with 11 makes the pattern ineligible.
                    // The same two rows under different HojoId values fall into separate groups
                    // and do not.
                    if (group.Any(source => source.TaxClassId == taxClass.Id) && group.Any(source => source.TaxClassId == taxClass.RevisedId))
                    {
                        // One such group is enough to reject the whole pattern, whatever the other
                        // groups hold.
                        return false;
                    }
                }
            }

            // True means at least one row uses an updated class and no account group holds both a
            // class and its revised class.
            return true;
        }
    }  // クラス BEAllocationPattern
}  // namespace TORMETO.Acc.BusinessEntity
