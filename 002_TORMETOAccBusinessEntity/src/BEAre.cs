/*
 * Defines the accounting-side area user entity, which joins the common area user fields from
 * BECommonAreaUser with journal, approval, budget and document rights, a journal input restriction
 * period, an initial MgrId and a list of master locks. Each field has a static ValidateXxx method;
 * each of these runs its check through BusinessEntityBase.ValidateItemHelper, which either throws
 * or returns false depending on throwOnError. The instance Validate method calls every one of
 * these checks in turn and keeps the messages in m_InvalidMessage, which GetInvalidMessage then
 * returns. CreateBEAccAreaUser and CreateBEAreaUser move the rights fields between this combined
 * entity and a separate BEAccAreaUser.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Holds an OrgId value together with a BEAreaUser.
    /// </summary>
    internal class AreaUserInfo
    {
        public int OrgId { get; set; }

        public BEAreaUser AreaUser { get; set; }
    }

    /// <summary>
    /// 領域ユーザー
    /// </summary>
    [Serializable]
    public partial class BEAreaUser : BECommonAreaUser, IBusinessEntityBase
    {
        /// <summary>
        /// テーブル名(極力使わないで下さい。)
        /// </summary>
        public const string PhysicalTableName = "AccAreaUser";
        
        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "領域ユーザー";


        // 所属事業区分
        public const string MgrIdCaption = "所属事業区分";
        [ToStringParameter]
        public int MgrId
        {
            get { return m_MgrId; } set { m_MgrId = value; }
        }
        private int m_MgrId = 0;

        // 所属拠点
        public const string BuGroupIdCaption = "所属拠点";
        [ToStringParameter]
        public int BuGroupId
        {
            get { return m_BuGroupId; } set { m_BuGroupId = value; }
        }
        private int m_BuGroupId = 0;

        // 仕訳変更権限
        public const string AlterRightCaption = "仕訳変更・削除権";

        /// <summary>
        /// 仕訳変更権限を取得又は設定します。
        /// </summary>
        public AlterRight AlterRight
        {
            get { return m_AlterRight; }
            set { m_AlterRight = value; }
        }
        /// <summary>
        /// New instances start with AlterRight.All and with the journal lock and all three document
        /// rights set to true.
        /// </summary>
        private AlterRight m_AlterRight = AlterRight.All;

        // 仕訳承認権限
        public const string ApprovalRightCaption = "仕訳承認権";

        /// <summary>
        /// 仕訳承認権限を取得又は設定します。
        /// </summary>
        public ApprovalLevel ApprovalRight
        {
            get { return m_ApprovalRight; }
            set { m_ApprovalRight = value; }
        }
        /// <summary>
        /// No initializer, so ApprovalRight and YosanApprovalRight start at the ApprovalLevel value
        /// whose underlying number is zero.
        /// </summary>
        private ApprovalLevel m_ApprovalRight;

        // 仕訳締切権限
        public const string JournalLockRightCaption = "仕訳締切権";

        /// <summary>
        /// 仕訳締切権限を取得又は設定します。
        /// </summary>
        public bool JournalLockRight
        {
            get { return m_JournalLockRight; }
            set { m_JournalLockRight = value; }
        }
        private bool m_JournalLockRight = true;

        // 予算承認権限
        public const string YosanApprovalRightCaption = "予算承認権";

        /// <summary>
        /// 予算承認権限を取得又は設定します。
        /// </summary>
        public ApprovalLevel YosanApprovalRight
        {
            get { return m_YosanApprovalRight; }
            set { m_YosanApprovalRight = value; }
        }
        private ApprovalLevel m_YosanApprovalRight;

        // 稟議承認権限
        public const string UkagaiApprovalRightCaption = "伺書承認権";

        /// <summary>
        /// 伺承認権限を取得又は設定します。
        /// </summary>
        public bool UkagaiApprovalRight
        {
            get { return m_UkagaiApprovalRight; }
            set { m_UkagaiApprovalRight = value; }
        }
        private bool m_UkagaiApprovalRight = true;

        // 稟議施行権限
        public const string UkagaiOperationRightCaption = "伺書施行権";

        /// <summary>
        /// 伺施行権限を取得又は設定します。
        /// </summary>
        public bool UkagaiOperationRight
        {
            get { return m_UkagaiOperationRight; }
            set { m_UkagaiOperationRight = value; }
        }
        private bool m_UkagaiOperationRight = true;

        // 稟議転送権限
        public const string UkagaiTransferRightCaption = "伺書転送権";

        /// <summary>
        /// 伺転送権限を取得又は設定します。
        /// </summary>
        public bool UkagaiTransferRight
        {
            get { return m_UkagaiTransferRight; }
            set { m_UkagaiTransferRight = value; }
        }
        private bool m_UkagaiTransferRight = true;

        // 予約伝票事前通知日数
        public const string ReserveAnnounceCaption = "予約伝票事前通知日数";
        public short ReserveAnnounce
        {
            get { return m_ReserveAnnounce; } set { m_ReserveAnnounce = value; }
        }
        private short m_ReserveAnnounce = 0;

        // 伝票入力制限開始日
        public const string JournalRestrictionStartDateCaption = "伝票入力制限開始日";

        /// <summary>
        /// 伝票入力制限開始日を取得又は設定します。
        /// </summary>
        public IntDate JournalRestrictionStartDate
        {
            get { return m_JournalRestrictionStartDate; }
            set { m_JournalRestrictionStartDate = value; }
        }
        private IntDate m_JournalRestrictionStartDate;

        // 伝票入力制限終了日
        public const string JournalRestrictionEndDateCaption = "伝票入力制限終了日";

        /// <summary>
        /// 伝票入力制限終了日を取得又は設定します。
        /// </summary>
        public IntDate JournalRestrictionEndDate
        {
            get { return m_JournalRestrictionEndDate; }
            set { m_JournalRestrictionEndDate = value; }
        }
        private IntDate m_JournalRestrictionEndDate;

        //  初期選択会計区分のＩＤ
        public static readonly string InitMgrIdCaption = $"初期選択{TermTool.会計区分}";

        /// <summary>
        /// Defaults to 0, the same as MgrId and BuGroupId; ValidateInitMgrId checks it against a
        /// lower bound of 1.
        /// </summary>
        [ToStringParameter]
        public int InitMgrId
        {
            get { return m_InitMgrId; } set { m_InitMgrId = value; }
        }
        private int m_InitMgrId = 0;

        // マスタロック一覧
        public const string MasterLockCaption = "マスターロック";

        /// <summary>
        /// 無効とした場合のメッセージを取得します。
        /// </summary>
        /// <returns>無効とした場合のメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Holds the text built by the latest Validate call. It is empty before any call and
            // after a call that passed.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Validate clears this field at the start of each call, so an earlier failure message does
        /// not survive a later successful call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// The lower bound depends on the running application: 1 when ApplicationConfig.AppId
        /// equals "Ssc20", otherwise 0. EntityValidator decides whether the bound itself is
        /// allowed.
        /// </summary>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                if (ApplicationConfig.AppId == "Ssc20")
                    EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
                else
                    EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// Same pattern as the other field validators: the lambda throws on failure, and
        /// ValidateItemHelper either passes the exception on or turns it into a false result.
        /// </summary>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// CheckEnum compares the value against the AlterRight type, so an integer cast to
        /// AlterRight that matches no enum member fails.
        /// </summary>
        public static bool ValidateAlterRight(AlterRight alterRight, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(alterRight, typeof(AlterRight), AlterRightCaption, tag);
            });
        }

        public static bool ValidateApprovalRight(ApprovalLevel approvalRight, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(approvalRight, typeof(ApprovalLevel), ApprovalRightCaption, tag);
            });
        }

        public static bool ValidateYosanApprovalRight(ApprovalLevel yosanApprovalRight, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(yosanApprovalRight, typeof(ApprovalLevel), YosanApprovalRightCaption, tag);
            });
        }

        /// <summary>
        /// Two checks run in order: a lower bound of 0, then an upper bound of 7. If the first
        /// check fails, the second does not run inside this call.
        /// </summary>
        public static bool ValidateReserveAnnounce(short reserveAnnounce, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(reserveAnnounce, (short)0, ReserveAnnounceCaption, tag);
                EntityValidator.CheckLessThan(reserveAnnounce, (short)7, ReserveAnnounceCaption, tag);
            });
        }

        /// <summary>
        /// Both date fields accept any value between IntDate.MinDate and IntDate.MaxDate. The true
        /// argument is passed on to CheckDateRange, which defines what it means.
        /// </summary>
        public static bool ValidateJournalRestrictionStartDate(IntDate journalRestrictionStartDate, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateRange(journalRestrictionStartDate, IntDate.MinDate, IntDate.MaxDate,
                    true, JournalRestrictionStartDateCaption, tag);
            });
        }

        public static bool ValidateJournalRestrictionEndDate(IntDate journalRestrictionEndDate, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateRange(journalRestrictionEndDate, IntDate.MinDate, IntDate.MaxDate,
                    true, JournalRestrictionEndDateCaption, tag);
            });
        }

        /// <summary>
        /// The caption here is the literal text, not InitMgrIdCaption.
        /// </summary>
        public static bool ValidateInitMgrId(int initMgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(initMgrId, 1, "初期選択会計区分", tag);
            });
        }

        /// <summary>
        /// マスタロックを検証する
        /// </summary>
        /// <param name="masterLocks">マスタロック</param>
        /// <param name="throwOnError">
        /// 検証失敗時に例外をスローするかを表す真理値。
        /// <para><c>true</c> は検証失敗時に例外をスローする。<c>false</c> は検証失敗時に false を返す。</para>
        /// </param>
        /// <param name="tag">検証メッセージ作成に使う追加情報。</param>
        /// <returns>
        /// 検証に成功した場合は true を返す。
        /// throwOnError が false かつ検証に失敗した場合は false を返す。
        /// </returns>
        /// <exception cref="TormetoBEException">検証に失敗した場合。</exception>
        public static bool ValidateMasterLocks(List<BEMasterLock> masterLocks, bool throwOnError, object tag)
        {
            // Checks the list itself first, so a null list fails before the loop reads Count.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(masterLocks, MasterLockCaption, tag);
                for (int i = 0; i < masterLocks.Count; i++)
                {
                    var item = masterLocks[i];
                    // Each element must be non-null and must pass its own Validate. The first
                    // failing element stops the check, so only one index is reported. For example,
                    // if the third element fails, the message names index 2.
                    EntityValidator.CheckNull(item, MasterLockCaption, tag);
                    if (!item.Validate())
                    {
                        throw new TormetoBEException($"index {i} 番目のマスターロックが不正です。");
                    }
                }
            });
        }

        /// <summary>
        /// エンティティの値を検証する。
        /// </summary>
        /// <returns>
        /// 検証に成功した場合は <c>true</c> を返す。
        /// 失敗した場合は <c>false</c> を返す。<see cref="BEAreaUser.GetInvalidMessage"/> メソッドを使うと失敗時の原因が取得できる。
        /// <para>検証内容の詳細は各種プロパティの説明を参照のこと。</para>
        /// </returns>
        public bool Validate()
        {
            // Collects all failures instead of stopping at the first one. Each field check runs in
            // its own try block with throwOnError set to true, and each caught TormetoBEException
            // adds one line to sb. Exceptions of any other type are not caught and leave the
            // method.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each field value is also passed as the tag, so EntityValidator can use the value in
            // its message.
            try
            {
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateUserId(UserId, true, UserId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateNameCache(NameCache, true, NameCache);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateShortNameCache(ShortNameCache, true, ShortNameCache);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateAppCertifyCache(AppCertifyCache, true, AppCertifyCache);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateProgramLevel(ProgramLevel, true, ProgramLevel);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateStatus(Status, true, Status);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateBuGroupId(BuGroupId, true, BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateAlterRight(AlterRight, true, AlterRight);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateApprovalRight(ApprovalRight, true, ApprovalRight);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateYosanApprovalRight(YosanApprovalRight, true, YosanApprovalRight);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateReserveAnnounce(ReserveAnnounce, true, ReserveAnnounce);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateJournalRestrictionStartDate(JournalRestrictionStartDate, true, JournalRestrictionStartDate);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateJournalRestrictionEndDate(JournalRestrictionEndDate, true, JournalRestrictionEndDate);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateInitMgrId(InitMgrId, true, InitMgrId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateMasterLocks(MasterLocks, true, MasterLocks);
            }
            catch(TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // Any appended message makes the result false. If three checks fail, m_InvalidMessage
            // holds three lines and the method returns false.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared sentinel instance. IsNullOrEmpty recognizes it only by reference, so a separately
        /// constructed default BEAreaUser does not count as Empty.
        /// </summary>
        internal static readonly BEAreaUser Empty = new BEAreaUser();

        /// <summary>
        /// マスタロックの一覧
        /// </summary>
        public List<BEMasterLock> MasterLocks
        {
            get { return m_MasterLocks; }
            set { m_MasterLocks = value; }
        }
        /// <summary>
        /// A new instance starts with an empty list rather than null. MasterLocks has a public
        /// setter, and ValidateMasterLocks reports a null list.
        /// </summary>
        private List<BEMasterLock> m_MasterLocks = new List<BEMasterLock>();

        /// <summary>
        /// 参照ロックに指定されているマスタがあるかどうかを調べます
        /// </summary>
        /// <param name="itemType">マスタロック項目</param>
        /// <returns></returns>
        public bool IsExistReferenceLockMaster(MasterLockItemType itemType)
        {
            // Reads MasterLocks without a null check, so the list must be set. Any
            // MasterLockItemType value not listed in the switch leaves result false.
            var result = false;
            switch (itemType)
            {
                // For Mgr, Kmk and Bu, a lock counts only if it is a Reference lock and its
                // LockMgrId, LockKmkId or LockBuId (whichever matches the case) is greater than 0.
                case MasterLockItemType.Mgr:
                    result = MasterLocks.Exists(target => target.LockType == MasterLockType.Reference && target.LockMgrId > 0);
                    break;
                case MasterLockItemType.Kmk:
                    result = MasterLocks.Exists(target => target.LockType == MasterLockType.Reference && target.LockKmkId > 0);
                    break;
                case MasterLockItemType.Bu:
                    result = MasterLocks.Exists(target => target.LockType == MasterLockType.Reference && target.LockBuId > 0);
                    break;
                // All matches any Reference lock, whatever its ids. For example, a single
                // Reference lock whose three ids are all 0 gives true for All and false for Mgr,
                // Kmk and Bu.
                case MasterLockItemType.All:
                    result = MasterLocks.Exists(target => target.LockType == MasterLockType.Reference);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 伝票入力制限の状態を取得します。
        /// </summary>
        /// <returns>伝票入力制限開始日,伝票入力制限終了日から取得した入力制限の状態</returns>
        public JournalRestrictionState GetJournalRestrictionState()
        {
            // The state is computed by BEAccAreaUser.GetJournalRestrictionStateCore from the start
            // and end dates alone. No other field of this entity is used.
            return BEAccAreaUser.GetJournalRestrictionStateCore(JournalRestrictionStartDate,
                JournalRestrictionEndDate);
        }


        /// <summary>
        /// 指定された領域ユーザがヌルレファレンスまたは Empty であるかどうかを調べます。
        /// </summary>
        /// <param name="beAreaUser">領域ユーザ。</param>
        /// <returns>beAreaUser が null かまたは beAreaUser.Empty の場合は true。そうでない場合は false。</returns>
        public static bool IsNullOrEmpty(BEAreaUser beAreaUser)
        {
            // The object casts make both comparisons reference comparisons, whatever operators the
            // entity types may define.
            return ((object)beAreaUser == null) || ((object)beAreaUser == BEAreaUser.Empty);
        }

        /// <summary>
        /// Copies Id and the account-specific fields into a new BEAccAreaUser. The common fields
        /// such as UserId, the name caches and Status are not carried over. The result holds the
        /// same MasterLocks reference that this entity has.
        /// </summary>
        internal BEAccAreaUser CreateBEAccAreaUser()
        {
            return new BEAccAreaUser
            {
                Id = base.Id,
                MgrId = MgrId,
                BuGroupId = BuGroupId,
                AlterRight = AlterRight,
                ApprovalRight = ApprovalRight,
                JournalLockRight = JournalLockRight,
                YosanApprovalRight = YosanApprovalRight,
                UkagaiApprovalRight = UkagaiApprovalRight,
                UkagaiOperationRight = UkagaiOperationRight,
                UkagaiTransferRight = UkagaiTransferRight,
                ReserveAnnounce = ReserveAnnounce,
                JournalRestrictionStartDate = JournalRestrictionStartDate,
                JournalRestrictionEndDate = JournalRestrictionEndDate,
                InitMgrId = InitMgrId,
                MasterLocks = MasterLocks
            };
        }

        /// <summary>
        /// Does the reverse of CreateBEAccAreaUser. Id and the common fields, including UpdateTime
        /// and the cache properties, come from common; every rights, date, MgrId and master lock
        /// field comes from acc. acc.Id is not read.
        /// </summary>
        internal static BEAreaUser CreateBEAreaUser(BECommonAreaUser common, BEAccAreaUser acc)
        {
            return new BEAreaUser
            {
                Id = common.Id,
                AppCertifyCache = common.AppCertifyCache,
                AppUserLevelCache = common.AppUserLevelCache,
                NameCache = common.NameCache,
                ProgramLevel = common.ProgramLevel,
                ShortNameCache = common.ShortNameCache,
                Status = common.Status,
                UserId = common.UserId,
                UpdateTime = common.UpdateTime,
                AccountUseCache = common.AccountUseCache,
                UserRoleCache = common.UserRoleCache,
                MgrId = acc.MgrId,
                BuGroupId = acc.BuGroupId,
                AlterRight = acc.AlterRight,
                ApprovalRight = acc.ApprovalRight,
                JournalLockRight = acc.JournalLockRight,
                YosanApprovalRight = acc.YosanApprovalRight,
                UkagaiApprovalRight = acc.UkagaiApprovalRight,
                UkagaiOperationRight = acc.UkagaiOperationRight,
                UkagaiTransferRight = acc.UkagaiTransferRight,
                ReserveAnnounce = acc.ReserveAnnounce,
                JournalRestrictionStartDate = acc.JournalRestrictionStartDate,
                JournalRestrictionEndDate = acc.JournalRestrictionEndDate,
                InitMgrId = acc.InitMgrId,
                MasterLocks = acc.MasterLocks
            };
        }


        /// <summary>
        /// この BusinessEntityBase の値を引数に指定した obj にコピーします。
        /// </summary>
        /// <param name="obj">コピー先の BusinessEntityBase。</param>
        public void CopyTo(BEAreaUser obj)
        {
            // Delegates everything to the base class CopyTo. This method adds no field handling of
            // its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在の BusinessEntityBase と同じ値のプロパティを持つ<br />
        /// 新しいオブジェクトを作成します。
        /// </summary>
        /// <returns>このインスタンスと同じ値を持つ複製。</returns>
        public BEAreaUser Clone()
        {
            // The base Clone returns the object type, which this method casts back to BEAreaUser
            // so callers get the entity type.
            return (BEAreaUser)base.Clone();
        }
    }
}
