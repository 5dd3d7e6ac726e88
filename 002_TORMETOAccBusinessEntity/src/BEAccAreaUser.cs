/*
 * Holds one area user's settings as a serializable business entity: owning IDs, change and
 * approval rights, advance-notice days, a journal-entry restriction period and the attached master
 * locks. Each checked field has a caption constant, a property over a private field and a static
 * check that runs EntityValidator calls through ValidateItemHelper. Validate calls those static
 * checks in turn with throwOnError set, collects every TormetoBEException message and keeps the
 * text for GetInvalidMessage, so that text is only meaningful after Validate has run.
 * GetJournalRestrictionState turns the two restriction dates into a JournalRestrictionState, and
 * Validate does not call it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 領域ユーザー 実体クラスです。
    /// </summary>
	[Serializable()]
    public partial class BEAccAreaUser : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId
    {
        public const string MasterLockCaption = "マスターロック";

        /// <summary>
        /// Starts as an empty list, so a new instance has no locks; Validate does not examine this
        /// list.
        /// </summary>
        private List<BEMasterLock> m_MasterLocks = new List<BEMasterLock>();
        /// <summary>
        /// マスターロックを取得または設定します。
        /// </summary>
        public List<BEMasterLock> MasterLocks
        {
            get { return this.m_MasterLocks; }
            // Replaces the whole list reference; nothing here rejects null.
            set { this.m_MasterLocks = value; }
        }

        /// <summary>
        /// 伝票入力制限の判定を行います。
        /// </summary>
        /// <param name="journalRestrictionStartDate">伝票入力制限開始日</param>
        /// <param name="journalRestrictionEndDate">伝票入力制限終了日</param>
        /// <returns>伝票入力制限の判定結果</returns>
        internal static JournalRestrictionState GetJournalRestrictionStateCore(IntDate journalRestrictionStartDate, IntDate journalRestrictionEndDate)
        {
            // 伝票入力制限開始日と伝票入力制限終了日がいずれも空の場合は制限無し
            if (journalRestrictionStartDate == IntDate.Empty && journalRestrictionEndDate == IntDate.Empty)
            {
                // 伝票入力可能
                return JournalRestrictionState.None;
            }

            // 伝票入力制限開始日が空で伝票入力制限終了日に値がある場合は制限
            if (journalRestrictionStartDate == IntDate.Empty && journalRestrictionEndDate != IntDate.Empty)
            {
                // 自部門以外の伝票入力不可
                return JournalRestrictionState.Forbid;
            }

            // 伝票入力可能日がいずれも値がある場合はその期間のみ可
            if (journalRestrictionStartDate != IntDate.Empty && journalRestrictionEndDate != IntDate.Empty)
            {
                // Reached when both dates are non-empty; the two dates are not compared, so a
                // start later than the end still yields Allow. The only remaining pair, start set
                // with end empty, falls through to the exception below, and Validate does not
                // reject that pair because it range-checks each date on its own.
                return JournalRestrictionState.Allow;
            }

            // 上記以外の場合は、エラー
            throw new TormetoArgumentException("想定外の伝票入力制限期間が入力されています。");
        }

        /// <summary>
        /// 伝票入力制限の判定を行います。
        /// </summary>
        public JournalRestrictionState GetJournalRestrictionState()
        {
            // Evaluates the instance's current dates through the static core, so it throws
            // TormetoArgumentException when only the start date is set; for example, start empty
            // with end set gives Forbid, and both empty gives None.
            return GetJournalRestrictionStateCore(this.JournalRestrictionStartDate, this.JournalRestrictionEndDate);
        }

        #region IPhysicalTable


        #region 物理テーブル名
        public const string PhysicalTableName = "AccAreaUser";
        #endregion

        #region 名称
        public const string MasterName = "領域ユーザー";
        #endregion

        #region ID
        public const string IdCaption = "ID";

        private int m_Id;
        /// <summary>
        /// IDを取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            // Plain storage: the value is checked only when Validate or ValidateId is called.
            set { m_Id = value; }
            get { return m_Id; }
        }
        /// <summary>
        /// IDの入力チェックを行います。
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks run inside a lambda handed to ValidateItemHelper together with
            // throwOnError, and the helper supplies the bool result; Validate always passes true
            // here.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        #endregion

        #region 所属事業区分
        public const string MgrIdCaption = "所属事業区分";

        private int m_MgrId;
        /// <summary>
        /// 所属事業区分を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public int MgrId
        {
            set { m_MgrId = value; }
            get { return m_MgrId; }
        }
        /// <summary>
        /// 所属事業区分の入力チェックを行います。
        /// </summary>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // Unlike ValidateId there is no CheckNull step, only the comparison with 0; BuGroupId
            // and InitMgrId follow the same one-step pattern.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }
        #endregion



        #region 所属拠点
        public const string BuGroupIdCaption = "所属拠点";

        private int m_BuGroupId;
        /// <summary>
        /// 所属拠点を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public int BuGroupId
        {
            set { m_BuGroupId = value; }
            get { return m_BuGroupId; }
        }
        /// <summary>
        /// 所属拠点の入力チェックを行います。
        /// </summary>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }
        #endregion


        #region 変更・削除権
        public const string AlterRightCaption = "変更・削除権";

        /// <summary>
        /// Defaults to AlterRight.All for a new instance, whereas ApprovalRight and
        /// YosanApprovalRight start at their enum's default value.
        /// </summary>
        private AlterRight m_AlterRight = AlterRight.All;
        /// <summary>
        /// 変更・削除権を取得または設定します。
        /// </summary>
        public AlterRight AlterRight
        {
            set { m_AlterRight = value; }
            get { return m_AlterRight; }
        }
        /// <summary>
        /// 変更・削除権の入力チェックを行います。
        /// </summary>
        public static bool ValidateAlterRight(AlterRight alterRight, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The enum type is passed explicitly so CheckEnum can test the value against
                // AlterRight's declared members.
                EntityValidator.CheckEnum(alterRight, typeof(AlterRight), AlterRightCaption, tag);
            });
        }
        #endregion



        #region 仕訳承認権
        public const string ApprovalRightCaption = "仕訳承認権";

        private ApprovalLevel m_ApprovalRight;
        /// <summary>
        /// 仕訳承認権を取得または設定します。
        /// </summary>
        public ApprovalLevel ApprovalRight
        {
            set { m_ApprovalRight = value; }
            get { return m_ApprovalRight; }
        }
        /// <summary>
        /// 仕訳承認権の入力チェックを行います。
        /// </summary>
        public static bool ValidateApprovalRight(ApprovalLevel approvalRight, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(approvalRight, typeof(ApprovalLevel), ApprovalRightCaption, tag);
            });
        }
        #endregion


        #region 仕訳締切権
        public const string JournalLockRightCaption = "仕訳締切権";

        /// <summary>
        /// Defaults to true; this right and the three document rights below have no static check
        /// and are not examined by Validate.
        /// </summary>
        private bool m_JournalLockRight = true;
        /// <summary>
        /// 仕訳締切権を取得または設定します。
        /// </summary>
        public bool JournalLockRight
        {
            set { m_JournalLockRight = value; }
            get { return m_JournalLockRight; }
        }
        #endregion


        #region 予算承認権
        public const string YosanApprovalRightCaption = "予算承認権";

        private ApprovalLevel m_YosanApprovalRight;
        /// <summary>
        /// 予算承認権を取得または設定します。
        /// </summary>
        public ApprovalLevel YosanApprovalRight
        {
            set { m_YosanApprovalRight = value; }
            get { return m_YosanApprovalRight; }
        }
        /// <summary>
        /// 予算承認権の入力チェックを行います。
        /// </summary>
        public static bool ValidateYosanApprovalRight(ApprovalLevel yosanApprovalRight, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same enum check as ApprovalRight, also against ApprovalLevel, but reported under
                // the budget-approval caption.
                EntityValidator.CheckEnum(yosanApprovalRight, typeof(ApprovalLevel), YosanApprovalRightCaption, tag);
            });
        }
        #endregion


        #region 伺書承認権
        public const string UkagaiApprovalRightCaption = "伺書承認権";

        private bool m_UkagaiApprovalRight = true;
        /// <summary>
        /// 伺書承認権を取得または設定します。
        /// </summary>
        public bool UkagaiApprovalRight
        {
            set { m_UkagaiApprovalRight = value; }
            get { return m_UkagaiApprovalRight; }
        }
        #endregion


        #region 伺書施行権
        public const string UkagaiOperationRightCaption = "伺書施行権";

        private bool m_UkagaiOperationRight = true;
        /// <summary>
        /// 伺書施行権を取得または設定します。
        /// </summary>
        public bool UkagaiOperationRight
        {
            set { m_UkagaiOperationRight = value; }
            get { return m_UkagaiOperationRight; }
        }
        #endregion


        #region 伺書転送権
        public const string UkagaiTransferRightCaption = "伺書転送権";

        private bool m_UkagaiTransferRight = true;
        /// <summary>
        /// 伺書転送権を取得または設定します。
        /// </summary>
        public bool UkagaiTransferRight
        {
            set { m_UkagaiTransferRight = value; }
            get { return m_UkagaiTransferRight; }
        }
        #endregion

        #region 予約伝票事前通知日数
        public const string ReserveAnnounceCaption = "予約伝票事前通知日数";

        private short m_ReserveAnnounce;
        /// <summary>
        /// 予約伝票事前通知日数を取得または設定します。
        /// </summary>
        public short ReserveAnnounce
        {
            set { m_ReserveAnnounce = value; }
            get { return m_ReserveAnnounce; }
        }
        /// <summary>
        /// 予約伝票事前通知日数の入力チェックを行います。
        /// </summary>
        public static bool ValidateReserveAnnounce(short reserveAnnounce, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bounded below by 0 and above by 7 through two separate checks; the bounds are
                // cast to short so each validator call receives arguments of the same type as the
                // value.
                EntityValidator.CheckGreater(reserveAnnounce, (short)0, ReserveAnnounceCaption, tag);
                EntityValidator.CheckLessThan(reserveAnnounce, (short)7, ReserveAnnounceCaption, tag);
            });
        }
        #endregion

        #region 伝票入力制限開始日
        public const string JournalRestrictionStartDateCaption = "伝票入力制限開始日";

        private IntDate m_JournalRestrictionStartDate;
        /// <summary>
        /// 伝票入力制限開始日を取得または設定します。
        /// </summary>
        public IntDate JournalRestrictionStartDate
        {
            set { m_JournalRestrictionStartDate = value; }
            get { return m_JournalRestrictionStartDate; }
        }
        /// <summary>
        /// 伝票入力制限開始日の入力チェックを行います。
        /// </summary>
        public static bool ValidateJournalRestrictionStartDate(IntDate journalRestrictionStartDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Each restriction date is checked only against IntDate.MinDate and
                // IntDate.MaxDate, with true as the fourth argument; the pairing of start and end
                // is handled only by GetJournalRestrictionStateCore.
                EntityValidator.CheckDateRange(journalRestrictionStartDate, IntDate.MinDate, IntDate.MaxDate, true, JournalRestrictionStartDateCaption, tag);
            });
        }
        #endregion

        #region 伝票入力制限終了日
        public const string JournalRestrictionEndDateCaption = "伝票入力制限終了日";

        private IntDate m_JournalRestrictionEndDate;
        /// <summary>
        /// 伝票入力制限終了日を取得または設定します。
        /// </summary>
        public IntDate JournalRestrictionEndDate
        {
            set { m_JournalRestrictionEndDate = value; }
            get { return m_JournalRestrictionEndDate; }
        }
        /// <summary>
        /// 伝票入力制限終了日の入力チェックを行います。
        /// </summary>
        public static bool ValidateJournalRestrictionEndDate(IntDate journalRestrictionEndDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same range check as the start date, under the end-date caption.
                EntityValidator.CheckDateRange(journalRestrictionEndDate, IntDate.MinDate, IntDate.MaxDate, true, JournalRestrictionEndDateCaption, tag);
            });
        }
        #endregion



        #region 初期選択会計区分
        public const string InitMgrIdCaption = "初期選択会計区分";

        private int m_InitMgrId;
        /// <summary>
        /// 初期選択会計区分を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public int InitMgrId
        {
            set { m_InitMgrId = value; }
            get { return m_InitMgrId; }
        }
        /// <summary>
        /// 初期選択会計区分の入力チェックを行います。
        /// </summary>
        public static bool ValidateInitMgrId(int initMgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(initMgrId, 0, InitMgrIdCaption, tag);
            });
        }
        #endregion
        #endregion

        /// <summary>
        /// Newline-separated messages from the most recent Validate call; empty before any call and
        /// after a call that passes.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        public bool Validate()
        {
            // Every check runs even after an earlier one fails, because each has its own try
            // block; messages accumulate here in the order the checks are called.
            StringBuilder invalid = new StringBuilder();
            // Cleared first so a message from an earlier failed run is not returned after a later
            // successful one.
            m_InvalidMessage = string.Empty;

            try
            {
                // throwOnError is true so a failure surfaces as TormetoBEException, and the
                // checked value itself is also passed as the tag. Only that exception type is
                // caught; any other exception leaves Validate and skips the remaining checks.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateAlterRight(this.AlterRight, true, this.AlterRight);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateApprovalRight(this.ApprovalRight, true, this.ApprovalRight);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateYosanApprovalRight(this.YosanApprovalRight, true, this.YosanApprovalRight);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateReserveAnnounce(this.ReserveAnnounce, true, this.ReserveAnnounce);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalRestrictionStartDate(this.JournalRestrictionStartDate, true, this.JournalRestrictionStartDate);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalRestrictionEndDate(this.JournalRestrictionEndDate, true, this.JournalRestrictionEndDate);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateInitMgrId(this.InitMgrId, true, this.InitMgrId);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }

            // Any collected text means failure; the stored message ends with a line break because
            // AppendLine was used.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text kept by the last Validate call without re-checking, so later
            // property changes are not reflected.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトを複製を行います。
        /// </summary>
        /// <param name="obj">コピー先インスタンス</param>
        public void CopyTo(BEAccAreaUser obj)
        {
            // Delegates all copying to BusinessEntityBase.CopyTo; this method adds no
            // field-specific steps.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製オブジェクト</returns>
        public new BEAccAreaUser Clone()
        {
            // Casts the result of base.Clone, so the base must produce an instance of this runtime
            // type or the cast throws InvalidCastException.
            return (BEAccAreaUser)base.Clone();
        }

        #region IMasterEntity メンバ
        public string DisplayEntity
        {
            get
            {
                // Always yields the constant MasterName; no instance values appear in the result.
                StringBuilder key = new StringBuilder();
                key.Append(MasterName);
                return key.ToString();
            }
        }
        #endregion
    }
}
