/*
 * Holds one allocation-basis master record (code, name, kana, initial allocation basis, report
 * type, three summary IDs, summary item code, source ID, update time) together with its list of
 * entries, and checks it field by field. Each static Validate method runs its field's
 * EntityValidator checks inside ValidateItemHelper, which either throws or returns false depending
 * on throwOnError. The instance Validate calls every one of them with throwOnError true, catches
 * each TormetoBEException separately, and joins the messages into m_InvalidMessage.
 * GetInvalidMessage returns that text, so it is only meaningful after Validate has run. Entry-list
 * validation delegates to each BEAllocationBasisEntry's own Validate.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;
using System.Text.RegularExpressions;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦基準を管理するクラスです。
    /// </summary>
    [Serializable]
    public class BEAllocationBasis : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, IMasterCodeAndName, IStandardMasterEntity, IMasterKana
    {
        #region Constants
        /// <summary>
        /// 集計項目コード形式
        /// </summary>
        private const string CalculationCodePattern = @"T\d{3}";

        /// <summary>
        /// 配賦基準内容リストキャプション名
        /// </summary>
        public const string AllocationBasisEntryListCaption = "配賦基準内容リスト";
        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = "AllocationBasis";
        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "配賦基準";
        /// <summary>
        /// 配賦基準キャプション名
        /// </summary>
        public const string IdCaption = "配賦基準ID";
        /// <summary>
        /// コードキャプション名
        /// </summary>
        public const string CodeCaption = "コード";
        /// <summary>
        /// コードの桁数
        /// </summary>
        public const int CodeLength = 4;
        /// <summary>
        /// 名称キャプション名
        /// </summary>
        public const string NameCaption = "配賦基準名";
        /// <summary>
        /// 名称の長さ
        /// </summary>
        public const int NameLength = 40;
        /// <summary>
        /// カナキャプション名
        /// </summary>
        public const string KanaCaption = "ｶﾅ索引";
        /// <summary>
        /// カナの長さ
        /// </summary>
        public const int KanaLength = 5;
        /// <summary>
        /// 初期配賦基準キャプション名
        /// </summary>
        public const string AllocationBasisCaption = "初期配賦基準";
        /// <summary>
        /// 集計帳票区分キャプション名
        /// </summary>
        public const string CalcPaperTypeCaption = "集計帳票区分";
        /// <summary>
        /// 集計科目IDキャプション名
        /// </summary>
        public const string CalcKmkIdCaption = "集計科目ID";
        /// <summary>
        /// 集計補助・中科目IDキャプション名
        /// </summary>
        public const string CalcHojoIdCaption = "集計補助・中科目ID";
        /// <summary>
        /// 集計小科目IDキャプション名
        /// </summary>
        public const string CalcShoIdCaption = "集計小科目ID";
        /// <summary>
        /// 集計項目コードキャプション名
        /// </summary>
        public const string CalculationCodeCaption = "集計項目コード";
        /// <summary>
        /// 集計項目コードの桁数
        /// </summary>
        public const int CalculationCodeLength = 4;
        /// <summary>
        /// 更新元配賦基準IDキャプション名
        /// </summary>
        public const string OrgIdCaption = "更新元配賦基準ID";
        /// <summary>
        /// 更新日付時間キャプション名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        #endregion

        #region フィールド        
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// 配賦基準
        /// </summary>
        int m_Id;
        /// <summary>
        /// コード
        /// </summary>
        string m_Code = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        string m_Name = string.Empty;
        /// <summary>
        /// カナ
        /// </summary>
        string m_Kana = string.Empty;
        /// <summary>
        /// 初期配賦基準
        /// </summary>
        AllocationBasis m_AllocationBasis;
        /// <summary>
        /// 集計帳票区分
        /// </summary>
        NpcPaperType m_CalcPaperType;
        /// <summary>
        /// 集計科目ID
        /// </summary>
        int m_CalcKmkId;
        /// <summary>
        /// 集計補助・中科目ID
        /// </summary>
        int m_CalcHojoId;
        /// <summary>
        /// 集計小科目ID
        /// </summary>
        int m_CalcShoId;
        /// <summary>
        /// 集計項目コード
        /// </summary>
        string m_CalculationCode = string.Empty;
        /// <summary>
        /// 更新元配賦基準ID
        /// </summary>
        int m_OrgId;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        DateTime m_UpdateTime;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 配賦基準EntityのDefault Constructor
        /// </summary>
        public BEAllocationBasis()
        {
            // The list starts empty rather than null, so a freshly built entity passes the null
            // check in ValidateAllocationBasisEntryList; the setter is public, so callers can
            // still replace it with null.
            AllocationBasisEntryList = new List<BEAllocationBasisEntry>();
        }
        /// <summary>
        /// 配賦基準内容リスト
        /// </summary>
        public List<BEAllocationBasisEntry> AllocationBasisEntryList { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// 配賦基準IDのバリデートを行います。
        /// </summary>
        /// <param name="id">配賦基準ID</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The same shape is used by every Validate method here: the checks go in a lambda, and
            // ValidateItemHelper decides from throwOnError whether a failure escapes as an
            // exception or becomes a false return.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The ID is checked against 0 with CheckGreater; a default-constructed entity has
                // Id 0, so it reaches Validate with whatever result CheckGreater gives for 0.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        /// <summary>
        /// コードのバリデートを行います。
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            // Checks run in order inside one lambda, so once one throws the later ones are skipped
            // and only that first message is reported for the code.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Values coming from the Code property are never null, because its setter turns
                // null into an empty string.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                // The length limit is CodeLength (4); trailing spaces were already removed by the
                // setter, so "A1  " arrives here as "A1".
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                // CheckEmpty runs after the length check, so an empty code is reported as empty
                // rather than as too long.
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                // The space check comes from AccEntityValidator rather than EntityValidator,
                // unlike the other checks in this lambda.
                AccEntityValidator.CheckSpace(code, CodeCaption, tag);
            });
        }
        /// <summary>
        /// 名称のバリデートを行います。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            // Name gets null, length and empty checks but no half-width check, unlike code and
            // kana.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                // The limit is NameLength (40), applied after the setter's TrimEnd.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }
        /// <summary>
        /// カナのバリデートを行います。
        /// </summary>
        /// <param name="kana">カナ</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            // Kana has no CheckEmpty call, so the shown checks do not require a value.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                // The limit is KanaLength (5).
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }
        /// <summary>
        /// 初期配賦基準のバリデートを行います。
        /// </summary>
        /// <param name="allocationBasis">初期配賦基準</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateAllocationBasis(AllocationBasis allocationBasis, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum is given the enum type so it can test the value against
                // AllocationBasis; an integer cast into the enum is still a possible input here.
                EntityValidator.CheckEnum(allocationBasis, typeof(AllocationBasis), AllocationBasisCaption, tag);
            });
        }
        /// <summary>
        /// 集計帳票区分のバリデートを行います。
        /// </summary>
        /// <param name="calcPaperType">集計帳票区分</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCalcPaperType(NpcPaperType calcPaperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same enum check as the initial allocation basis, against NpcPaperType.
                EntityValidator.CheckEnum(calcPaperType, typeof(NpcPaperType), CalcPaperTypeCaption, tag);
            });
        }
        /// <summary>
        /// 集計科目IDのバリデートを行います。
        /// </summary>
        /// <param name="calcKmkId">集計科目ID</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCalcKmkId(int calcKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The three summary IDs (kmk, hojo, sho) each use the same comparison against 0,
                // so all three must pass independently in Validate.
                EntityValidator.CheckGreater(calcKmkId, 0, CalcKmkIdCaption, tag);
            });
        }
        /// <summary>
        /// 集計補助・中科目IDのバリデートを行います。
        /// </summary>
        /// <param name="calcHojoId">集計補助・中科目ID</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCalcHojoId(int calcHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(calcHojoId, 0, CalcHojoIdCaption, tag);
            });
        }
        /// <summary>
        /// 集計小科目IDのバリデートを行います。
        /// </summary>
        /// <param name="calcShoId">集計小科目ID</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCalcShoId(int calcShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(calcShoId, 0, CalcShoIdCaption, tag);
            });
        }
        /// <summary>
        /// 集計項目コードのバリデートを行います。
        /// </summary>
        /// <param name="calculationCode">集計項目コード</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag)
        {
            // After the generic null, length and half-width checks, the private
            // CheckCalculationCode applies the pattern check.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(calculationCode, CalculationCodeCaption, tag);
                // The limit is CalculationCodeLength (4), which matches the length of one pattern
                // match of CalculationCodePattern.
                EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
                EntityValidator.CheckHarfCharacters(calculationCode, CalculationCodeCaption, tag);
                // This runs last, so a value that already failed the length or half-width check
                // never reaches the pattern test.
                CheckCalculationCode(calculationCode, CalculationCodeCaption, tag);
            });
        }
        /// <summary>
        /// 更新元配賦基準IDのバリデートを行います。
        /// </summary>
        /// <param name="orgId">更新元配賦基準ID</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The source ID gets the same comparison against 0 as the entity's own ID.
                EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
            });
        }
        /// <summary>
        /// 更新日付時間のバリデートを行います。
        /// </summary>
        /// <param name="updateTime">更新日付時間</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });

        }
        /// <summary>
        /// 配賦基準内容リストのバリデートを行います。
        /// </summary>
        /// <param name="allocationBasisEntryList">配賦基準内容リスト</param>
        /// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        /// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
        public static bool ValidateAllocationBasisEntryList(List<BEAllocationBasisEntry> allocationBasisEntryList, bool throwOnError, object tag)
        {
            // The lambda stops at the first invalid entry, so at most one entry problem is
            // reported per call.
            return ValidateItemHelper(throwOnError, () =>
            {
                // If CheckNull throws, the loop below is never reached, so Count is not read on a
                // null list.
                EntityValidator.CheckNull(allocationBasisEntryList, AllocationBasisEntryListCaption, tag);
                // Indexes are zero-based; with three entries where only the third fails, the
                // message names index 2.
                for (int i = 0; i < allocationBasisEntryList.Count; i++)
                {
                    BEAllocationBasisEntry entry = allocationBasisEntryList[i];
                    // A null element is reported with a fixed caption rather than the list
                    // caption.
                    EntityValidator.CheckNull(entry, "配賦基準内容", tag);
                    // Each entry keeps its own detailed messages from its Validate; only the index
                    // is passed on in the exception below.
                    if (!entry.Validate())
                    {
                        // The exception is thrown directly, not through an EntityValidator helper,
                        // and carries only the index, not the entry's own message.
                        throw new TormetoBEException(string.Format("index {0} 番目の配賦基準内容が不正です。", i));
                    }
                }
            });
        }
        /// <summary>
        /// 集計項目コードの形式チェック
        /// </summary>
        /// <param name="target">集計項目コード</param>
        /// <param name="itemName">エラーが発生した場合に表示する項目名</param>
        /// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
        private static void CheckCalculationCode(string target, string itemName, object tag)
        {
            // The pattern has no anchors, so a match can come from anywhere inside the string; the
            // length comparison below is what forces it to cover the whole value.
            Regex reg = new Regex(CalculationCodePattern);
            // Worked cases: "T123" gives a 4-character match equal to its length and passes; "T12"
            // has no match (length 0 versus 3) and fails; "T1234" matches "T123" (4 versus 5) and
            // fails. An empty string gives a zero-length result equal to its length, so this check
            // alone does not reject it.
            if (reg.Match(target).Length != target.Length || target.StartsWith(" ") || target.EndsWith(" "))
            {
                string name = itemName;
                // When no item name is supplied, the message text falls back to a generic label.
                if (string.IsNullOrEmpty(name))
                {
                    name = "この項目";
                }
                // The fallback label is used only in the message; the exception's item-name
                // argument is the original itemName, which may be null or empty.
                throw new TormetoBEStringRegexException(itemName, string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", name), tag, CalculationCodePattern);
            }
        }
        /// <summary>
        /// バリデートを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // One line is appended per failed field, in the order of the calls below, so the
            // message reads in field order.
            System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
            // Clearing the previous message first means GetInvalidMessage returns an empty string
            // after a passing run.
            m_InvalidMessage = string.Empty;

            // Each field gets its own try/catch so a failure in one field does not stop the others
            // from being checked.
            try
            {
                // The field value doubles as the tag, so an exception can carry the offending
                // value.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateAllocationBasis(this.AllocationBasis, true, this.AllocationBasis);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcPaperType(this.CalcPaperType, true, this.CalcPaperType);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcKmkId(this.CalcKmkId, true, this.CalcKmkId);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcHojoId(this.CalcHojoId, true, this.CalcHojoId);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcShoId(this.CalcShoId, true, this.CalcShoId);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalculationCode(this.CalculationCode, true, this.CalculationCode);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                // The entry list is checked before OrgId and UpdateTime, so its message appears
                // between theirs and the summary item code's.
                ValidateAllocationBasisEntryList(this.AllocationBasisEntryList, true, this.AllocationBasisEntryList);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOrgId(this.OrgId, true, this.OrgId);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                resultMessage.AppendLine(ex.Message);
            }

            // Any appended message, even one, makes the whole entity invalid.
            if (0 < resultMessage.Length)
            {
                m_InvalidMessage = resultMessage.ToString();
                // The exceptions are caught here, so callers see only the false result and must
                // call GetInvalidMessage for details.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 管理単位ロック区分
        /// </summary>
        public MasterLockType MgrLockType { get; set; }
        /// <summary>
        /// 部門ロック区分
        /// </summary>
        public MasterLockType BuLockType { get; set; }
        /// <summary>
        /// 科目ロック区分
        /// </summary>
        public MasterLockType KmkLockType { get; set; }
        /// <summary>
        /// 配賦基準
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// コード
        /// </summary>
        [ToStringParameter]
        public string Code
        {
            get { return m_Code; }
            // Null becomes an empty string and trailing whitespace is removed; leading spaces are
            // kept, so the later space check can still see them.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return m_Name; }
            // Same normalization as Code: null to empty, trailing whitespace trimmed.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// カナ
        /// </summary>
        public string Kana
        {
            get { return m_Kana; }
            // Same normalization as Code; an all-space kana becomes empty.
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 初期配賦基準
        /// </summary>
        public AllocationBasis AllocationBasis
        {
            get { return m_AllocationBasis; }
            set { m_AllocationBasis = value; }
        }
        /// <summary>
        /// 集計帳票区分
        /// </summary>
        [ToStringParameter]
        public NpcPaperType CalcPaperType
        {
            get { return m_CalcPaperType; }
            set { m_CalcPaperType = value; }
        }
        /// <summary>
        /// 集計科目ID
        /// </summary>
        [ToStringParameter]
        public int CalcKmkId
        {
            get { return m_CalcKmkId; }
            set { m_CalcKmkId = value; }
        }
        /// <summary>
        /// 集計補助・中科目ID
        /// </summary>
        [ToStringParameter]
        public int CalcHojoId
        {
            get { return m_CalcHojoId; }
            set { m_CalcHojoId = value; }
        }
        /// <summary>
        /// 集計小科目ID
        /// </summary>
        [ToStringParameter]
        public int CalcShoId
        {
            get { return m_CalcShoId; }
            set { m_CalcShoId = value; }
        }
        /// <summary>
        /// 集計項目コード
        /// </summary>
        [ToStringParameter]
        public string CalculationCode
        {
            get { return m_CalculationCode; }
            // Trimming here means "T12 " is stored as "T12" and then fails the pattern check on
            // length, not on the trailing space.
            set { m_CalculationCode = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 更新元配賦基準ID
        /// </summary>
        [ToStringParameter]
        public int OrgId
        {
            get { return m_OrgId; }
            set { m_OrgId = value; }
        }
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns whatever the last Validate call left; before any call it is the empty string
            // the field starts with.
            return m_InvalidMessage;
        }
        /// <summary>
        /// 配賦基準情報をコピーを行います。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public new void CopyTo(BEAllocationBasis obj)
        {
            // Hides the base CopyTo with a typed parameter and leaves all the copying to the base
            // implementation.
            base.CopyTo(obj);
        }
        /// <summary>
        /// 配賦基準情報のコピーを作成します。
        /// </summary>
        /// <returns>コピーした配賦基準情報</returns>
        public new BEAllocationBasis Clone()
        {
            // The cast throws InvalidCastException if the base Clone returns something other than
            // a BEAllocationBasis.
            return (BEAllocationBasis)(base.Clone());
        }
        /// <summary>
        /// エンティティ名を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always the MasterName constant; the builder adds nothing else.
                System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
                resultMessage.Append(BEAllocationBasis.MasterName);
                return resultMessage.ToString();
            }
        }
        #endregion
    }
}
