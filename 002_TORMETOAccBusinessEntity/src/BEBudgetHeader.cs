using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算ヘッダー項目
    /// </summary>
    [System.SerializableAttribute]
    public partial class BEBudgetHeader : BusinessEntityBase, IBuMasterLock, IMgrMasterLock, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {

        #region フィールド
        
        /// <summary>
        /// ID項目キャプション
        /// </summary>
        public new const string IdCaption = "ID";

        /// <summary>
        /// ID項目型
        /// </summary>
        private int m_Id;
        /// <summary>
        /// 会計（区分ID）項目型
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 事業（ID）項目型
        /// </summary>
        private int m_BuId;
        /// <summary>
        /// 予算区分項目キャプション
        /// </summary>
        public new const string NpcBudgetTypeCaption = "予算区分";

        /// <summary>
        /// 予算区分項目型
        /// </summary>
        private NpcBudgetType m_NpcBudgetType;
        /// <summary>
        /// 補正次数又は流用回数項目キャプション
        /// </summary>
        public new const string BudgetNumberCaption = "補正次数又は流用回数";

        /// <summary>
        /// 補正次数又は流用回数項目型
        /// </summary>
        private Int16 m_BudgetNumber;
        /// <summary>
        /// 予算日付項目キャプション
        /// </summary>
        public new const string BudgetDateCaption = "予算日付";

        /// <summary>
        /// 予算日付項目型
        /// </summary>
        private IntDate m_BudgetDate;
        /// <summary>
        /// 入力ユーザー（ID）項目キャプション
        /// </summary>
        public new const string InputAreaUserIdCaption = "入力ユーザーID";

        /// <summary>
        /// 入力ユーザー（ID）項目型
        /// </summary>
        private int m_InputAreaUserId;
        /// <summary>
        /// 状態区分項目キャプション
        /// </summary>
        public new const string BudgetRegisterStateCaption = "状態区分";

        /// <summary>
        /// 状態区分項目型
        /// </summary>
        private BudgetRegisterState m_BudgetRegisterState;
        /// <summary>
        /// 承認状態項目キャプション
        /// </summary>
        public new const string ApprovalRankCaption = "承認状態";

        /// <summary>
        /// 承認状態項目型
        /// </summary>
        private ApprovalRank m_ApprovalRank;
        /// <summary>
        /// 承認ユーザー（ID）①項目キャプション
        /// </summary>
        public new const string ApprovalAreaUserId1Caption = "承認ユーザーID①";

        /// <summary>
        /// 承認ユーザー（ID）①項目型
        /// </summary>
        private int m_ApprovalAreaUserId1;
        /// <summary>
        /// 承認ユーザー（ID）②項目キャプション
        /// </summary>
        public new const string ApprovalAreaUserId2Caption = "承認ユーザーID②";

        /// <summary>
        /// 承認ユーザー（ID）②項目型
        /// </summary>
        private int m_ApprovalAreaUserId2;
        /// <summary>
        /// 承認ユーザー（ID）③項目キャプション
        /// </summary>
        public new const string ApprovalAreaUserId3Caption = "承認ユーザーID③";

        /// <summary>
        /// 承認ユーザー（ID）③項目型
        /// </summary>
        private int m_ApprovalAreaUserId3;
        /// <summary>
        /// 承認ユーザー（ID）④項目キャプション
        /// </summary>
        public new const string ApprovalAreaUserId4Caption = "承認ユーザーID④";

        /// <summary>
        /// 承認ユーザー（ID）④項目型
        /// </summary>
        private int m_ApprovalAreaUserId4;
        /// <summary>
        /// 承認ユーザー（ID）⑤項目キャプション
        /// </summary>
        public new const string ApprovalAreaUserId5Caption = "承認ユーザーID⑤";

        /// <summary>
        /// 承認ユーザー（ID）⑤項目型
        /// </summary>
        private int m_ApprovalAreaUserId5;
        /// <summary>
        /// 承認日付時間①項目キャプション
        /// </summary>
        public new const string ApprovalDateTime1Caption = "承認日付時間①";

        /// <summary>
        /// 承認日付時間①項目型
        /// </summary>
        private DateTime m_ApprovalDateTime1;
        /// <summary>
        /// 承認日付時間②項目キャプション
        /// </summary>
        public new const string ApprovalDateTime2Caption = "承認日付時間②";

        /// <summary>
        /// 承認日付時間②項目型
        /// </summary>
        private DateTime m_ApprovalDateTime2;
        /// <summary>
        /// 承認日付時間③項目キャプション
        /// </summary>
        public new const string ApprovalDateTime3Caption = "承認日付時間③";

        /// <summary>
        /// 承認日付時間③項目型
        /// </summary>
        private DateTime m_ApprovalDateTime3;
        /// <summary>
        /// 承認日付時間④項目キャプション
        /// </summary>
        public new const string ApprovalDateTime4Caption = "承認日付時間④";

        /// <summary>
        /// 承認日付時間④項目型
        /// </summary>
        private DateTime m_ApprovalDateTime4;
        /// <summary>
        /// 承認日付時間⑤項目キャプション
        /// </summary>
        public new const string ApprovalDateTime5Caption = "承認日付時間⑤";

        /// <summary>
        /// 承認日付時間⑤項目型
        /// </summary>
        private DateTime m_ApprovalDateTime5;
        /// <summary>
        /// 更新日付時間項目キャプション
        /// </summary>
        public new const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間項目型
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "BudgetHeader";

        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "予算ヘッダー";

        /// <summary>
        /// 不正な属性値メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion // フィールド

        /// <summary>
        /// エンティティを新規作成します。
        /// </summary>
        public BEBudgetHeader()
        {
        }

        #region プロパティ
        /// <summary>
        /// ID項目
        /// (([純]BIGSERIAL NOT NULL))
        /// </summary>
        [ToStringParameter]
        public new int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 会計（区分ID）項目
        /// ((INTEGER NOT NULL)参照： [PCA会計マスタ] 区分マスタ[MgrId] メインキー:*)
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }
        /// <summary>
        /// 事業（ID）項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }
        /// <summary>
        /// 予算区分項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        [ToStringParameter]
        public NpcBudgetType NpcBudgetType
        {
            get { return m_NpcBudgetType; }
            set { m_NpcBudgetType = value; }
        }
        /// <summary>
        /// 補正次数又は流用回数項目
        /// ((SMALLINT NOT NULL))
        /// </summary>
        public Int16 BudgetNumber
        {
            get { return m_BudgetNumber; }
            set { m_BudgetNumber = value; }
        }
        /// <summary>
        /// 予算日付項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public IntDate BudgetDate
        {
            get { return m_BudgetDate; }
            set { m_BudgetDate = value; }
        }
        /// <summary>
        /// 入力ユーザー（ID）項目
        /// ((INTEGER NULL))
        /// </summary>
        [ToStringParameter]
        public int InputAreaUserId
        {
            get { return m_InputAreaUserId; }
            set { m_InputAreaUserId = value; }
        }
        /// <summary>
        /// 状態区分項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        [ToStringParameter]
        public BudgetRegisterState BudgetRegisterState
        {
            get { return m_BudgetRegisterState; }
            set { m_BudgetRegisterState = value; }
        }
        /// <summary>
        /// 承認状態項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public ApprovalRank ApprovalRank
        {
            get { return m_ApprovalRank; }
            set { m_ApprovalRank = value; }
        }
        /// <summary>
        /// 承認ユーザー（ID）①項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public int ApprovalAreaUserId1
        {
            get { return m_ApprovalAreaUserId1; }
            set { m_ApprovalAreaUserId1 = value; }
        }
        /// <summary>
        /// 承認ユーザー（ID）②項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public int ApprovalAreaUserId2
        {
            get { return m_ApprovalAreaUserId2; }
            set { m_ApprovalAreaUserId2 = value; }
        }
        /// <summary>
        /// 承認ユーザー（ID）③項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public int ApprovalAreaUserId3
        {
            get { return m_ApprovalAreaUserId3; }
            set { m_ApprovalAreaUserId3 = value; }
        }
        /// <summary>
        /// 承認ユーザー（ID）④項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public int ApprovalAreaUserId4
        {
            get { return m_ApprovalAreaUserId4; }
            set { m_ApprovalAreaUserId4 = value; }
        }
        /// <summary>
        /// 承認ユーザー（ID）⑤項目
        /// ((INTEGER NOT NULL))
        /// </summary>
        public int ApprovalAreaUserId5
        {
            get { return m_ApprovalAreaUserId5; }
            set { m_ApprovalAreaUserId5 = value; }
        }
        /// <summary>
        /// 承認日付時間①項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime ApprovalDateTime1
        {
            get { return m_ApprovalDateTime1; }
            set { m_ApprovalDateTime1 = value; }
        }
        /// <summary>
        /// 承認日付時間②項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime ApprovalDateTime2
        {
            get { return m_ApprovalDateTime2; }
            set { m_ApprovalDateTime2 = value; }
        }
        /// <summary>
        /// 承認日付時間③項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime ApprovalDateTime3
        {
            get { return m_ApprovalDateTime3; }
            set { m_ApprovalDateTime3 = value; }
        }
        /// <summary>
        /// 承認日付時間④項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime ApprovalDateTime4
        {
            get { return m_ApprovalDateTime4; }
            set { m_ApprovalDateTime4 = value; }
        }
        /// <summary>
        /// 承認日付時間⑤項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime ApprovalDateTime5
        {
            get { return m_ApprovalDateTime5; }
            set { m_ApprovalDateTime5 = value; }
        }
        /// <summary>
        /// 更新日付時間項目
        /// ((TIMESTAMP NULL))
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion // プロパティ

        #region バリデータ

        #region バリデータのstaticメソッド

        /// <summary>
        /// ID項目のバリデータ
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // ValidateItemHelper runs the check and, depending on throwOnError, either lets the
            // exception out or reports the result as the bool.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Id is compared against 0. A new, unsaved entity still holding the default 0
                // fails this check when Validate runs.
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }
        /// <summary>
        /// 会計（区分ID）項目キャプション
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

        /// <summary>
        /// 会計（区分ID）項目のバリデータ
        /// </summary>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 1, unlike the 0 used for Id and BuId. Changing it changes which
                // MgrId values Validate reports as invalid.
                EntityValidator.CheckGreater<int>(mgrId, 1, MgrIdCaption, tag);
            });
        }
        /// <summary>
        /// 事業（ID）項目キャプション
        /// </summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);

        /// <summary>
        /// 事業（ID）項目のバリデータ
        /// </summary>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // BuId uses the same bound of 0 as Id, and the condition class reuses this exact
                // check for its BuId values.
                EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
            });
        }
        /// <summary>
        /// 予算区分項目のバリデータ
        /// </summary>
        public static bool ValidateNpcBudgetType(NpcBudgetType npcBudgetType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only values defined in the NpcBudgetType enum are accepted. An int cast to the
                // enum that matches no member is reported.
                EntityValidator.CheckEnum(npcBudgetType, typeof(NpcBudgetType), NpcBudgetTypeCaption, tag);
            });
        }
        /// <summary>
        /// 予算日付項目のバリデータ
        /// </summary>
        public static bool ValidateBudgetDate(IntDate budgetDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The date is checked for emptiness only. No range or ordering against the
                // approval dates is enforced.
                EntityValidator.CheckDateEmpty(budgetDate, false, BudgetDateCaption, tag);
            });
        }
        /// <summary>
        /// 状態区分項目のバリデータ
        /// </summary>
        public static bool ValidateBudgetRegisterState(BudgetRegisterState budgetRegisterState, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(budgetRegisterState, typeof(BudgetRegisterState), BudgetRegisterStateCaption, tag);
            });
        }
        /// <summary>
        /// 承認状態項目のバリデータ
        /// </summary>
        public static bool ValidateApprovalRank(ApprovalRank approvalRank, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The rank is checked only as a defined enum member. It is not compared with which
                // of the five approval user or date slots are filled.
                EntityValidator.CheckEnum(approvalRank, typeof(ApprovalRank), ApprovalRankCaption, tag);
            });
        }
        #endregion // バリデータのstaticメソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool Validate()
        {
            // Every field check runs even after one fails, so the message lists all invalid items
            // at once, one line each, in the order checked below.
            StringBuilder allMessages = new StringBuilder();
            // The previous result is cleared first, so a passing run leaves GetInvalidMessage
            // empty rather than stale.
            m_InvalidMessage = string.Empty;

            // ID項目のバリデーションチェック
            try
            {
                // Passing true makes a failure throw TormetoBEException, which is caught so the
                // next field is still checked. The value itself is passed as tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // Only TormetoBEException is collected. Any other exception from a validator
                // leaves Validate and stops the remaining checks.
                allMessages.AppendLine(ex.Message);
            }

            // 会計（区分ID）項目のバリデーションチェック
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // 事業（ID）項目のバリデーションチェック
            try
            {
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // 予算区分項目のバリデーションチェック
            try
            {
                ValidateNpcBudgetType(this.NpcBudgetType, true, this.NpcBudgetType);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // 予算日付項目のバリデーションチェック
            try
            {
                // BudgetDate is checked through CheckDateEmpty with false as its second argument.
                ValidateBudgetDate(this.BudgetDate, true, this.BudgetDate);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // 状態区分項目のバリデーションチェック
            try
            {
                ValidateBudgetRegisterState(this.BudgetRegisterState, true, this.BudgetRegisterState);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // 承認状態項目のバリデーションチェック
            try
            {
                ValidateApprovalRank(this.ApprovalRank, true, this.ApprovalRank);
            }
            catch (TormetoBEException ex)
            {
                allMessages.AppendLine(ex.Message);
            }

            // Only the seven fields above are validated. BudgetNumber, InputAreaUserId, the
            // approval users and dates, and UpdateTime are never checked here.
            if (0 < allMessages.Length)
            {
                m_InvalidMessage = allMessages.ToString();
                return false;
            }
            return true;
        }
        #endregion // バリデータ

        #region プロパティ（IBuMasterLock プロパティ実装）

        /// <summary>
        /// 事業ロック状態
        ///  - IBusinessEntityBase.csには定義しない
        ///  - 画面コントロールとバインドさせたくないので、DisplayBuLockTypeは定義しない
        /// </summary>
        public MasterLockType BuLockType
        {
            // This is kept outside BusinessEntityBase and has no Display counterpart, so it is not
            // bound to screen controls.
            get;
            set;
        }
        #endregion // プロパティ（IBuLock プロパティ実装）

        #region プロパティ（IMgrMasterLock プロパティ実装）

        /// <summary>
        /// メイン会計ロック状態
        ///  - IBusinessEntityBase.csには定義しない
        ///  - 画面コントロールとバインドさせたくないので、DisplayMgrLockTypeは定義しない
        /// </summary>
        public MasterLockType MgrLockType
        {
            // This is likewise not bound to the UI. It is the lock state reported through
            // IMgrMasterLock.
            get;
            set;
        }
        #endregion // プロパティ（IMgrLock プロパティ実装）
        #region メソッド

        /// <summary>
        /// 不正な属性値メッセージ取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns string.Empty until Validate finds an error, and holds the message from the
            // most recent Validate call only.
            return m_InvalidMessage;
        }

        /// <summary>
        /// このオブジェクトの値を、obj（コピー先）へディープコピー
        /// </summary>
        public void CopyTo(BEBudgetHeader obj)
        {
            // The copy is delegated to the base class. This overload only narrows the target type
            // to BEBudgetHeader.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// このオブジェクトのディープコピーを作成して、返す
        /// </summary>
        public BEBudgetHeader Clone()
        {
            // The cast holds only as long as base.Clone returns an object of the runtime type.
            return (BEBudgetHeader)base.Clone();
        }
        #endregion // メソッド
        #region プロパティ

        /// <summary>
        /// エンティティ項目
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder displayEntity = new StringBuilder();
                // The display text is always the same constant and does not depend on any field
                // value.
                displayEntity.Append("予算");
                return displayEntity.ToString();
            }
        }
        #endregion // プロパティ
    }
}
