/*
 * Holds one detail row of the property inventory (財産目録) as a serializable business entity. The row
 * carries a kind, an acquisition price, accounting and business scope IDs, insert-position account
 * IDs, construction-time figures and a list of child data rows. Each field has a public static
 * ValidateXxx method that runs its checks inside ValidateItemHelper, and two more methods check
 * rules that depend on Type. The instance Validate runs every check with throwOnError set to true,
 * catches each TormetoBEException, and stores the collected messages for GetInvalidMessage. Child
 * rows are checked through their own Validate, so one invalid child makes the parent invalid.
 */
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 財産目録詳細内容の業務のエンティティです。
    /// </summary>
    [Serializable]
    public class BEInventoryEdit : BusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>
        /// The constructor gives every new instance an empty child list rather than null. A freshly
        /// built entity therefore gets past the list's null check in Validate and only fails if an
        /// element itself is bad.
        /// </summary>
        public BEInventoryEdit()
        {
            // The list is marked XmlIgnore, so XML serialization does not carry the child rows.
            // After deserialization the list is whatever this constructor left, which is empty,
            // unless a caller fills it.
            InventoryEditDataList = new List<BEInventoryEditData>();
        }

        /// <summary>
        /// Holds the messages gathered by the last Validate call. Validate resets it to empty
        /// first, so a passing run clears earlier errors. It is only read back through
        /// GetInvalidMessage.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region "財産目録詳細内容データ"
        /// <summary>"財産目録詳細内容データ"</summary>
        public const string InventoryEditDataListCaption = "財産目録詳細内容データ";

        /// <summary>"InventoryEdit"</summary>
        public const string PhysicalTableName = "InventoryEdit";
        /// <summary>"財産目録詳細内容"</summary>
        public const string MasterName = "財産目録詳細内容";
        #endregion
        #region "ID"
        /// <summary>"ID"</summary>
        public const string IdCaption = "ID";
        /// <summary>
        /// Validate requires this to pass CheckGreater against 0, so an entity whose Id is still at
        /// its default of 0 is judged by that rule.
        /// </summary>
        private int m_Id;
        #endregion
        #region "財産目録詳細内容区分"
        /// <summary>"財産目録詳細内容区分"</summary>
        public const string TypeCaption = "財産目録詳細内容区分";
        /// <summary>
        /// Drives the cross-field rules: ValidateNotApplyException, ValidateMgrBuId and
        /// ValidateInsertPositionId each branch on this value.
        /// </summary>
        private InventoryEditType m_Type;
        #endregion
        #region "取得価額を自動計算する"
        /// <summary>"取得価額を自動計算する"</summary>
        public const string AutomaticallyCalculatesCaption = "取得価額を自動計算する";
        /// <summary>
        /// Starts as true for new instances. Validate has no check that reads it.
        /// </summary>
        private bool m_AutomaticallyCalculates = true;
        #endregion
        #region "取得価額"
        /// <summary>"取得価額"</summary>
        public const string AcquisitionPriceCaption = "取得価額";
        private decimal m_AcquisitionPrice;
        #endregion
        #region "会計区分ID"
        /// <summary>"会計区分ID"</summary>
        public const string MgrIdCaption = "会計区分ID";
        private int m_MgrId;
        #endregion
        #region "管理グループID"
        /// <summary>"管理グループID"</summary>
        public const string MgrGroupIdCaption = "管理グループID";
        private int m_MgrGroupId;
        #endregion
        #region "事業ID"
        /// <summary>"事業ID"</summary>
        public const string BuIdCaption = "事業ID";
        private int m_BuId;
        #endregion
        #region "事業グループID"
        /// <summary>"事業グループID"</summary>
        public const string BuGroupIdCaption = "事業グループID";
        private int m_BuGroupId;
        #endregion
        #region "主科目ID (挿入位置)"
        /// <summary>"主科目ID (挿入位置)"</summary>
        public const string InsertPositionKmkIdCaption = "主科目ID (挿入位置)";
        private int m_InsertPositionKmkId;
        #endregion
        #region "補助科目ID (挿入位置)"
        /// <summary>"補助科目ID (挿入位置)"</summary>
        public const string InsertPositionHojoIdCaption = "補助科目ID (挿入位置)";
        private int m_InsertPositionHojoId;
        #endregion
        #region "更新日付時間"
        /// <summary>"更新日付時間"</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Not checked by Validate. It is exposed through IEntityUpdateTime.
        /// </summary>
        private DateTime m_UpdateTime;
        #endregion
        #region "控除対象・対応負債"
        /// <summary>"控除対象・対応負債"</summary>
        public const string IsEnhancementTargetCaption = "控除対象・対応負債";
        /// <summary>
        /// Not checked by Validate.
        /// </summary>
        private EnhancementTargetMode m_IsEnhancementTarget;
        #endregion
        #region "建設時延べ床面積"
        /// <summary>"建設時延べ床面積"</summary>
        public const string TotalFloorSpaceCaption = "建設時延べ床面積";
        /// <summary>
        /// Written with three decimal places. A C# decimal keeps that scale, so the default prints
        /// as 0.000, matching the three-decimal maximum and the 3 passed to CheckZeroEnd for this
        /// field.
        /// </summary>
        private decimal m_TotalFloorSpace = 0.000M;
        #endregion
        #region "建設時自己資金"
        /// <summary>"建設時自己資金"</summary>
        public const string OwnResourcesCaption = "建設時自己資金";
        private decimal m_OwnResources;
        #endregion
        #region "大規模修繕実績額を使用する"
        /// <summary>"大規模修繕実績額を使用する"</summary>
        public const string UseRepairCostsCaption = "大規模修繕実績額を使用する";
        /// <summary>
        /// Not checked by Validate. RepairCosts is validated for range whether this flag is set or
        /// not.
        /// </summary>
        private bool m_UseRepairCosts;
        #endregion
        #region "大規模修繕実績額"
        /// <summary>"大規模修繕実績額"</summary>
        public const string RepairCostsCaption = "大規模修繕実績額";
        private decimal m_RepairCosts;
        #endregion
        #region "特例を適用しない"
        /// <summary>"特例を適用しない"</summary>
        public const string NotApplyExceptionCaption = "特例を適用しない";
        /// <summary>
        /// May only be true when Type is InventoryEditType.Exception; ValidateNotApplyException
        /// enforces this.
        /// </summary>
        private bool m_NotApplyException;
        #endregion
        #region "ID"


        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="id">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks are handed to ValidateItemHelper as a lambda. The helper decides, from
            // throwOnError, whether a failure thrown inside it surfaces as an exception or as a
            // false result. All the static ValidateXxx methods below follow this pattern.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }
        #endregion
        #region "財産目録詳細内容区分"

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="type">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateType(InventoryEditType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum is given the enum type, so a value cast from an int that is not one of
                // InventoryEditType's defined members is what this check targets.
                EntityValidator.CheckEnum(type, typeof(InventoryEditType), TypeCaption, tag);
            });
        }
        #endregion

        #region "会計区分ID"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="mgrId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The same CheckGreater-against-0 pattern is used for all four scope IDs.
                // ValidateMgrBuId still counts IDs with id > 0, so a 0 here counts as "not set" in
                // that combined rule.
                EntityValidator.CheckGreater<int>(mgrId, 0, MgrIdCaption, tag);
            });
        }
        #endregion

        #region "取得価額"
        /// <summary>"取得価額 (最大値)"</summary>
        public static readonly decimal MaximumAcquisitionPrice = 999999999999M;
        /// <summary>"取得価額 (最小値)"</summary>
        public static readonly decimal MinimumAcquisitionPrice = -99999999999M;

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="acquisitionPrice">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateAcquisitionPrice(decimal acquisitionPrice, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The lower and upper bounds come from the static fields just above, so changing
                // those fields changes the accepted range without touching this method.
                EntityValidator.CheckGreater<decimal>(acquisitionPrice, MinimumAcquisitionPrice, AcquisitionPriceCaption, tag);
                EntityValidator.CheckLessThan<decimal>(acquisitionPrice, MaximumAcquisitionPrice, AcquisitionPriceCaption, tag);
                // The second argument differs by field: 0 for the money amounts and 3 for floor
                // space, matching the decimal places each field is written with.
                EntityValidator.CheckZeroEnd(acquisitionPrice, 0, AcquisitionPriceCaption, tag);
            });
        }
        #endregion

        #region "建設時延べ床面積"
        /// <summary>"建設時延べ床面積 (最大値)"</summary>
        public static readonly decimal MaximumTotalFloorSpace = 99999999.999M;
        /// <summary>"建設時延べ床面積 (最小値)"</summary>
        public static readonly decimal MinimumTotalFloorSpace = 0M;

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="totalFloorSpace">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateTotalFloorSpace(decimal totalFloorSpace, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Uses MinimumTotalFloorSpace of 0 as the lower bound, unlike the money fields,
                // whose minimum is negative.
                EntityValidator.CheckGreater<decimal>(totalFloorSpace, MinimumTotalFloorSpace, TotalFloorSpaceCaption, tag);
                EntityValidator.CheckLessThan<decimal>(totalFloorSpace, MaximumTotalFloorSpace, TotalFloorSpaceCaption, tag);
                // Passes 3, the same number of decimal places as MaximumTotalFloorSpace
                // (99999999.999).
                EntityValidator.CheckZeroEnd(totalFloorSpace, 3, TotalFloorSpaceCaption, tag);
            });
        }
        #endregion

        #region "建設時自己資金"
        /// <summary>"建設時自己資金 (最大値)"</summary>
        public static readonly decimal MaximumOwnResources = 999999999999M;
        /// <summary>"建設時自己資金 (最小値)"</summary>
        public static readonly decimal MinimumOwnResources = -99999999999M;

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="ownResources">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateOwnResources(decimal ownResources, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same bounds and digit argument as AcquisitionPrice and RepairCosts; the three
                // money validators differ only in which constants and caption they use.
                EntityValidator.CheckGreater<decimal>(ownResources, MinimumOwnResources, OwnResourcesCaption, tag);
                EntityValidator.CheckLessThan<decimal>(ownResources, MaximumOwnResources, OwnResourcesCaption, tag);
                EntityValidator.CheckZeroEnd(ownResources, 0, OwnResourcesCaption, tag);
            });
        }
        #endregion

        #region "大規模修繕実績額"
        /// <summary>"大規模修繕実績額 (最大値)"</summary>
        public static readonly decimal MaximumRepairCosts = 999999999999M;
        /// <summary>"大規模修繕実績額 (最小値)"</summary>
        public static readonly decimal MinimumRepairCosts = -99999999999M;

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="repairCosts">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateRepairCosts(decimal repairCosts, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Range is checked even when UseRepairCosts is false, so a stale out-of-range
                // amount still fails Validate.
                EntityValidator.CheckGreater<decimal>(repairCosts, MinimumRepairCosts, RepairCostsCaption, tag);
                EntityValidator.CheckLessThan<decimal>(repairCosts, MaximumRepairCosts, RepairCostsCaption, tag);
                EntityValidator.CheckZeroEnd(repairCosts, 0, RepairCostsCaption, tag);
            });
        }
        #endregion

        #region "特例を適用しない"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="type">財産目録詳細内容区分</param>
        /// <param name="notApplyException">特例を適用しない</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateNotApplyException(InventoryEditType type, bool notApplyException, bool throwOnError, object tag)
        {
            // Throws the TormetoBEException directly from inside the lambda instead of calling
            // EntityValidator, so ValidateItemHelper handles it the same way as the other checks.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only the Exception type may set the flag. For example, Type = Foundation with
                // notApplyException = true throws, while Type = Exception with either value
                // passes.
                if (type != InventoryEditType.Exception)
                {
                    if (notApplyException == true)
                    {
                        throw new TormetoBEException(NotApplyExceptionCaption, string.Format("{0}が{1}場合に、『{2}』に設定されています。", TypeCaption, "特例の適用でない", NotApplyExceptionCaption), tag);
                    }
                }
            });
        }
        #endregion

        #region "管理グループID"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="mgrGroupId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateMgrGroupId(int mgrGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The same per-ID check as ValidateMgrId, used both on its own in Validate and
                // again inside ValidateMgrBuId.
                EntityValidator.CheckGreater<int>(mgrGroupId, 0, MgrGroupIdCaption, tag);
            });
        }
        #endregion

        #region "事業ID"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="buId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
            });
        }
        #endregion

        #region "事業グループID"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="buGroupId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }
        #endregion

        #region "会計区分ID, 管理グループID, 事業ID、事業グループID の関連チェック"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="type">財産目録詳細内容区分</param>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="mgrGroupId">管理グループID</param>
        /// <param name="buId">事業ID</param>
        /// <param name="buGroupId">事業グループID</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateMgrBuId(InventoryEditType type, int mgrId, int mgrGroupId, int buId, int buGroupId, bool throwOnError, object tag)
        {
            // Combines the single-value checks with a rule on how many of the four scope IDs may
            // be positive for the given Type.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The nested calls pass throwOnError as true, so a failing type or ID check throws
                // out of the lambda before the combined rule below runs. The combined rule is only
                // reached when all five single checks pass.
                ValidateType(type, true, tag);
                ValidateMgrId(mgrId, true, tag);
                ValidateMgrGroupId(mgrGroupId, true, tag);
                ValidateBuId(buId, true, tag);
                ValidateBuGroupId(buGroupId, true, tag);

                // For Foundation and Exception no scope ID may be set. Example: Type = Foundation
                // with MgrId = 0, MgrGroupId = 0, BuId = 7, BuGroupId = 0 gives a count of 1,
                // which is greater than 0, so it throws.
                if (type == InventoryEditType.Foundation || type == InventoryEditType.Exception)
                {
                    // Counts how many of the four IDs are greater than 0; any positive one fails
                    // for these two types.
                    if (new int[] { mgrId, mgrGroupId, buId, buGroupId }.Count(id => id > 0) > 0)
                    {
                        throw new TormetoBEException(string.Join(", ", new string[] { MgrIdCaption, MgrGroupIdCaption, BuIdCaption, BuGroupIdCaption }), string.Format("{0}が{1}である場合に、{2}が設定されています。", TypeCaption, "対応基本金、特例の適用", "1 以上の値"), tag);
                    }
                }
                else
                {
                    // For every other type at most one scope ID may be positive. Example: MgrId =
                    // 3 with the rest 0 gives a count of 1 and passes; MgrId = 3 and BuId = 5
                    // gives 2 and throws; all zero gives 0 and also passes.
                    if (new int[] { mgrId, mgrGroupId, buId, buGroupId }.Count(id => id > 0) > 1)
                    {
                        // The exception names all four captions together, since the rule concerns
                        // the combination rather than one field.
                        throw new TormetoBEException(string.Join(", ", new string[] { MgrIdCaption, MgrGroupIdCaption, BuIdCaption, BuGroupIdCaption }), string.Format("{0}の値が{1}設定されています。", "1 以上", "２つ以上"), tag);
                    }
                }
            });
        }
        #endregion

        #region "主科目ID (挿入位置)"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="insertPositionKmkId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateInsertPositionKmkId(int insertPositionKmkId, bool throwOnError, object tag)
        {
            // Same positive-ID pattern as the scope IDs. ValidateInsertPositionId treats 0 as "not
            // set".
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(insertPositionKmkId, 0, InsertPositionKmkIdCaption, tag);
            });
        }
        #endregion

        #region "補助科目ID (挿入位置)"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="insertPositionHojoId">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateInsertPositionHojoId(int insertPositionHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(insertPositionHojoId, 0, InsertPositionHojoIdCaption, tag);
            });
        }
        #endregion

        #region "主科目ID (挿入位置), 補助科目ID (挿入位置)の関連チェック"
        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="type">財産目録詳細内容区分</param>
        /// <param name="insertPositionKmkId">主科目ID (挿入位置)</param>
        /// <param name="insertPositionHojoId">補助科目ID (挿入位置)</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateInsertPositionId(InventoryEditType type, int insertPositionKmkId, int insertPositionHojoId, bool throwOnError, object tag)
        {
            // Checks that the insert-position IDs fit the Type: only the Kmk type uses them, and
            // then exactly one of the two must be set.
            return ValidateItemHelper(throwOnError, () =>
            {
                // As in ValidateMgrBuId, the nested single checks use throwOnError true, so they
                // abort the method before the relational rule if any fails.
                ValidateType(type, true, tag);
                ValidateInsertPositionKmkId(insertPositionKmkId, true, tag);
                ValidateInsertPositionHojoId(insertPositionHojoId, true, tag);

                // The Kmk branch is checked first; every other type falls through to the rule that
                // both IDs must be non-positive.
                if (type == InventoryEditType.Kmk)
                {
                    // This comparison is true when both are set or both are unset, so it demands
                    // exactly one. Example: 10 and 0 passes; 0 and 0 throws; 10 and 4 throws.
                    if ((insertPositionKmkId > 0) == (insertPositionHojoId > 0))
                    {
                        throw new TormetoBEException(string.Join(", ", new string[] { InsertPositionKmkIdCaption, InsertPositionHojoIdCaption }), string.Format("{0}が{1}である場合に、両方が 0 または両方が 1 以上に設定されています。", TypeCaption, "科目"), tag);
                    }
                }
                else
                {
                    // For types other than Kmk the two IDs are checked separately. The
                    // main-account ID is reported first, so when both are positive only its
                    // message appears.
                    if (insertPositionKmkId > 0)
                    {
                        throw new TormetoBEException(InsertPositionKmkIdCaption, string.Format("{0}が{1}である場合に、1 以上が設定されています。", TypeCaption, "科目以外"), tag);
                    }
                    if (insertPositionHojoId > 0)
                    {
                        throw new TormetoBEException(InsertPositionHojoIdCaption, string.Format("{0}が{1}である場合に、1 以上が設定されています。", TypeCaption, "科目以外"), tag);
                    }
                }
            });
        }
        #endregion

        #region "財産目録詳細内容データ"

        /// <summary>
        /// "財産目録詳細内容データ"
        /// </summary>
        [XmlIgnore]
        public List<BEInventoryEditData> InventoryEditDataList { get; set; }

        /// <summary>
        /// 引数チェック用メソッドです。
        /// </summary>
        /// <param name="inventoryEditDataList">入力値</param>
        /// <param name="throwOnError">エラーが発生した場合に例外を発生するか</param>
        /// <param name="tag">エラーが発生した場合に<see cref="TormetoBEException"/>に引き渡す値</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateInventoryEditDataList(List<BEInventoryEditData> inventoryEditDataList, bool throwOnError, object tag)
        {
            // Validates the child rows in list order and stops at the first failing element.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Runs before the loop so that Count is not read from a null list.
                EntityValidator.CheckNull(inventoryEditDataList, InventoryEditDataListCaption, tag);

                // The index i is zero-based and is the number shown in the error message, so the
                // first element is reported as index 0.
                for (int i = 0; i < inventoryEditDataList.Count; i++)
                {
                    BEInventoryEditData entity = inventoryEditDataList[i];
                    // Each element is null-checked before its own Validate is called on it.
                    EntityValidator.CheckNull(entity, InventoryEditDataListCaption + "の要素", tag);

                    // Calls the child's instance Validate, which fills the child's own invalid
                    // message as a side effect.
                    if (entity.Validate() == false)
                    {
                        // The child's messages are added after a line break. Only the first
                        // invalid element is reported, because throwing leaves the loop.
                        throw new TormetoBEException(InventoryEditDataListCaption, string.Format("index {0} 番目の{1}が不正です。{2}{3}", i, InventoryEditDataListCaption, Environment.NewLine, entity.GetInvalidMessage()), tag);
                    }
                }
            });
        }

        #endregion

        #region "BEInventoryEdit 渡しの引数のエラーチェック"
        /// <summary>
        /// 引数エラーチェックメソッド
        /// </summary>
        /// <returns>エラーなしの時はtrue、エラーありの時はfalseを返す</returns>
        /// <remarks>エラー時は、GetInvalidMessageでエラーメッセージを返す</remarks>
        public bool Validate()
        {
            // Gathers one line per failing check. Its length decides the return value at the end.
            StringBuilder sb = new StringBuilder();
            // Clearing here means GetInvalidMessage never returns messages from an earlier call
            // after a passing run.
            this.m_InvalidMessage = string.Empty;

            // Each check sits in its own try block, so one failure does not stop the rest, and
            // every message is collected in order. Only TormetoBEException is caught. Any other
            // exception thrown by a check leaves Validate without setting m_InvalidMessage.
            try
            {
                // Each value is also passed as its own tag, so the exception carries the value
                // that failed.
                BEInventoryEdit.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateType(this.Type, true, this.Type);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateAcquisitionPrice(this.AcquisitionPrice, true, this.AcquisitionPrice);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateTotalFloorSpace(this.TotalFloorSpace, true, this.TotalFloorSpace);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateOwnResources(this.OwnResources, true, this.OwnResources);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateRepairCosts(this.RepairCosts, true, this.RepairCosts);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                // Runs after the single-value checks on Type; if Type itself is invalid, both
                // checks can add their own messages.
                BEInventoryEdit.ValidateNotApplyException(this.Type, this.NotApplyException, true, this.NotApplyException);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                // These four single-ID checks run again inside ValidateMgrBuId below. A bad scope
                // ID can therefore produce its message both here and again through the combined
                // check.
                BEInventoryEdit.ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The tag is a PTuple of the four scope IDs, since the combined rule concerns all
                // of them at once.
                BEInventoryEdit.ValidateMgrBuId(this.Type, this.MgrId, this.MgrGroupId, this.BuId, this.BuGroupId, true, PTuple.Create(this.MgrId, this.MgrGroupId, this.BuId, this.BuGroupId));
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // As with the scope IDs, these two checks are repeated inside
                // ValidateInsertPositionId below.
                BEInventoryEdit.ValidateInsertPositionKmkId(this.InsertPositionKmkId, true, this.InsertPositionKmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEInventoryEdit.ValidateInsertPositionHojoId(this.InsertPositionHojoId, true, this.InsertPositionHojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The tag is a PTuple of the two insert-position IDs checked together.
                BEInventoryEdit.ValidateInsertPositionId(this.Type, this.InsertPositionKmkId, this.InsertPositionHojoId, true, PTuple.Create(this.InsertPositionKmkId, this.InsertPositionHojoId));
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Runs last, so any child-row message comes after all messages about this entity's
                // own fields.
                BEInventoryEdit.ValidateInventoryEditDataList(this.InventoryEditDataList, true, this.InventoryEditDataList);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // Any appended line makes the entity invalid. The stored text keeps the trailing
            // newline that AppendLine adds after each message.
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }


        #region "ID"
        /// <summary>"ID"</summary>
        [ToStringParameter]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }
        #endregion
        #region "財産目録詳細内容区分"
        /// <summary>取得(SELECT)SQL時の項目名："Type"</summary>
        [ToStringParameter]
        public InventoryEditType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                this.m_Type = value;
            }
        }
        #endregion
        #region "取得価額を自動計算する"
        /// <summary>取得(SELECT)SQL時の項目名："取得価額を自動計算する"</summary>
        public bool AutomaticallyCalculates
        {
            get
            {
                return m_AutomaticallyCalculates;
            }
            set
            {
                this.m_AutomaticallyCalculates = value;
            }
        }
        #endregion
        #region "取得価額"
        /// <summary>取得(SELECT)SQL時の項目名："AcquisitionPrice"</summary>
        public decimal AcquisitionPrice
        {
            get
            {
                return m_AcquisitionPrice;
            }
            set
            {
                this.m_AcquisitionPrice = value;
            }
        }
        #endregion
        #region "会計区分ID"
        /// <summary>取得(SELECT)SQL時の項目名："MgrId"</summary>
        [ToStringParameter]
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
            }
        }
        #endregion
        #region "管理グループID"
        /// <summary>取得(SELECT)SQL時の項目名："MgrGroupId"</summary>
        [ToStringParameter]
        public int MgrGroupId
        {
            get
            {
                return m_MgrGroupId;
            }
            set
            {
                this.m_MgrGroupId = value;
            }
        }
        #endregion
        #region "事業ID"
        /// <summary>取得(SELECT)SQL時の項目名："BuId"</summary>
        [ToStringParameter]
        public int BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                this.m_BuId = value;
            }
        }
        #endregion
        #region "事業グループID"
        /// <summary>取得(SELECT)SQL時の項目名："BuGroupId"</summary>
        [ToStringParameter]
        public int BuGroupId
        {
            get
            {
                return m_BuGroupId;
            }
            set
            {
                this.m_BuGroupId = value;
            }
        }
        #endregion
        #region "主科目ID (挿入位置)"
        /// <summary>取得(SELECT)SQL時の項目名："InsertPositionKmkId"</summary>
        [ToStringParameter]
        public int InsertPositionKmkId
        {
            get
            {
                return m_InsertPositionKmkId;
            }
            set
            {
                this.m_InsertPositionKmkId = value;
            }
        }
        #endregion
        #region "補助科目ID (挿入位置)"
        /// <summary>取得(SELECT)SQL時の項目名："InsertPositionHojoId"</summary>
        [ToStringParameter]
        public int InsertPositionHojoId
        {
            get
            {
                return m_InsertPositionHojoId;
            }
            set
            {
                this.m_InsertPositionHojoId = value;
            }
        }
        #endregion
        #region "更新日付時間"
        /// <summary>取得(SELECT)SQL時の項目名："UpdateTime"</summary>
        public DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                this.m_UpdateTime = value;
            }
        }
        #endregion
        #region "控除対象・対応負債"
        /// <summary>取得(SELECT)SQL時の項目名："控除対象・対応負債"</summary>
        public EnhancementTargetMode IsEnhancementTarget
        {
            get
            {
                return m_IsEnhancementTarget;
            }
            set
            {
                this.m_IsEnhancementTarget = value;
            }
        }
        #endregion
        #region "建設時延べ床面積"
        /// <summary>取得(SELECT)SQL時の項目名："TotalFloorSpace"</summary>
        public decimal TotalFloorSpace
        {
            get
            {
                return m_TotalFloorSpace;
            }
            set
            {
                this.m_TotalFloorSpace = value;
            }
        }
        #endregion
        #region "建設時自己資金"
        /// <summary>取得(SELECT)SQL時の項目名："OwnResources"</summary>
        public decimal OwnResources
        {
            get
            {
                return m_OwnResources;
            }
            set
            {
                this.m_OwnResources = value;
            }
        }
        #endregion
        #region "大規模修繕実績額を使用する"
        /// <summary>取得(SELECT)SQL時の項目名："大規模修繕実績額を使用する"</summary>
        public bool UseRepairCosts
        {
            get
            {
                return m_UseRepairCosts;
            }
            set
            {
                this.m_UseRepairCosts = value;
            }
        }
        #endregion
        #region "大規模修繕実績額"
        /// <summary>取得(SELECT)SQL時の項目名："RepairCosts"</summary>
        public decimal RepairCosts
        {
            get
            {
                return m_RepairCosts;
            }
            set
            {
                this.m_RepairCosts = value;
            }
        }
        #endregion
        #region "特例を適用しない"
        /// <summary>取得(SELECT)SQL時の項目名："特例を適用しない"</summary>
        public bool NotApplyException
        {
            get
            {
                return m_NotApplyException;
            }
            set
            {
                this.m_NotApplyException = value;
            }
        }
        #endregion

        #region "その他"
        /// <summary>
        /// 入力チェック時にエラーとなった場合のエラーメッセージを返します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        /// <remarks>
        ///チェック用メソッドがEntity内に定義されている必要があります
        ///</remarks>
        public string GetInvalidMessage()
        {
            // Returns empty until a Validate call fails, and again after a later call passes.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEInventoryEdit obj)
        {
            // Copies only what the base class's CopyTo copies; this class adds no extra fields of
            // its own to the copy.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns>コピーされたオブジェクト</returns>
        public new BEInventoryEdit Clone()
        {
            // The cast relies on base.Clone returning an object of the runtime type of this
            // instance. The new modifier hides the base method, so callers holding a base-typed
            // reference get the base method instead.
            return (BEInventoryEdit)base.Clone();
        }

        /// <summary>
        /// エンティティが持つ値を表示向けにフォーマットして返します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Only MasterName is appended, so every instance shows the same text whatever its
                // field values.
                var ts = new StringBuilder();
                ts.Append(MasterName);
                return ts.ToString();
            }
        }
        #endregion

        #endregion
    }
}
