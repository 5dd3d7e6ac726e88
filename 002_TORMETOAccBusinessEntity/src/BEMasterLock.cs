using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// マスターロック情報
    /// </summary>
    [Serializable]
    public class BEMasterLock : BusinessEntityBase, ICloneable, IMasterEntity, IEntityUpdateTime
    {
        #region AreaUserId

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string AreaUserIdCaption = "ユーザーID";

        /// <summary>
        /// ユーザーID
        /// </summary>
        private int m_AreaUserId;

        /// <summary>
        /// ユーザーID
        /// </summary>
        [ToStringParameter]
        public int AreaUserId
        {
            get { return m_AreaUserId; }
            set { m_AreaUserId = value; }
        }

        #endregion

        #region LockKmkId

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string LockKmkIdCaption = "ロックする勘定科目ID";

        /// <summary>
        /// ロックする勘定科目ID
        /// </summary>
        private int m_LockKmkId;

        /// <summary>
        /// ロックする勘定科目ID
        /// </summary>
        [ToStringParameter]
        public int LockKmkId
        {
            get { return m_LockKmkId; }
            set { m_LockKmkId = value; }
        }

        #endregion

        #region LockMgrId

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string LockMgrIdCaption = "ロックする会計区分ID";

        /// <summary>
        /// ロックする会計区分ID
        /// </summary>
        private int m_LockMgrId;

        /// <summary>
        /// ロックする会計区分ID
        /// </summary>
        [ToStringParameter]
        public int LockMgrId
        {
            get { return m_LockMgrId; }
            set { m_LockMgrId = value; }
        }

        #endregion

        #region LockBuId

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string LockBuIdCaption = "ロックする事業ID";

        /// <summary>
        /// ロックする事業ID
        /// </summary>
        private int m_LockBuId;

        /// <summary>
        /// ロックする事業ID
        /// </summary>
        [ToStringParameter]
        public int LockBuId
        {
            get { return m_LockBuId; }
            set { m_LockBuId = value; }
        }

        #endregion

        #region LockType

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string LockTypeCaption = "ロックタイプ";

        /// <summary>
        /// ロックタイプ
        /// </summary>
        private MasterLockType m_LockType;

        /// <summary>
        /// ロックタイプ
        /// </summary>
        [ToStringParameter]
        public MasterLockType LockType
        {
            get { return m_LockType; }
            set { m_LockType = value; }
        }

        #endregion

        #region UpdateTime

        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        #endregion

        #region ValidateProperty
        /// <summary>
        /// ユーザーID
        /// </summary>
        /// <remarks>
        /// ユーザーIDプロパティを検証します。</remarks>
        /// <param name="areaUserId">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateAreaUserId(int areaUserId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Every ID check in this class passes 0 as its lower bound and sets no upper
                // bound. Whether 0 itself passes is decided by EntityValidator.
                EntityValidator.CheckGreater(areaUserId, 0, AreaUserIdCaption, tag);
            });
        }

        /// <summary>
        /// ロックする勘定科目ID
        /// </summary>
        /// <remarks>
        /// ロックする勘定科目IDプロパティを検証します。</remarks>
        /// <param name="lockKmkId">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateLockKmkId(int lockKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(lockKmkId, 0, LockKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ロックする会計区分ID
        /// </summary>
        /// <remarks>
        /// ロックする会計区分IDプロパティを検証します。</remarks>
        /// <param name="lockMgrId">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateLockMgrId(int lockMgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(lockMgrId, 0, LockMgrIdCaption, tag);
            });
        }

        /// <summary>
        /// ロックする事業ID
        /// </summary>
        /// <remarks>
        /// ロックする事業IDプロパティを検証します。</remarks>
        /// <param name="lockBuId">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateLockBuId(int lockBuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(lockBuId, 0, LockBuIdCaption, tag);
            });
        }

        /// <summary>
        /// ロックタイプ
        /// </summary>
        /// <remarks>
        /// ロックタイププロパティを検証します。</remarks>
        /// <param name="lockType">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// enum型の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateLockType(MasterLockType lockType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The enum check rejects integers cast to MasterLockType that are outside its
                // defined members.
                EntityValidator.CheckEnum(lockType, typeof(MasterLockType), LockTypeCaption, tag);
            });
        }

        #endregion ValidateProperty

        #region Validate

        /// <summary>
        /// エンティティの妥当性検証
        /// </summary>
        /// <returns>
        /// true: エンティティの検証に成功した場合。
        /// false: エンティティの検証に失敗した場合。
        /// </returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each check has its own try block so every failing field is reported, one per line.
            // UpdateTime is not validated.
            try
            {
                ValidateAreaUserId(this.AreaUserId, true, this.AreaUserId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLockKmkId(this.LockKmkId, true, this.LockKmkId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLockMgrId(this.LockMgrId, true, this.LockMgrId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLockBuId(this.LockBuId, true, this.LockBuId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLockType(this.LockType, true, this.LockType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // The length of the collected text is the only pass/fail signal; InvalidMessage keeps
            // it until the next call.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            
            return true;
        }
        #endregion

        #region InvalidMessage

        /// <summary>
        /// 無効なインスタンスを示すメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効なインスタンスを示すメッセージを取得します。
        /// </summary>
        /// <remarks>
        /// 現在のインスタンスの無効状態を示すメッセージを返します。
        /// メッセージは、Validateにて妥当性検証に失敗した際の
        /// 無効な理由を示すメッセージです。
        /// メッセージの内容はシステム依存です。
        /// </remarks>
        /// 無効なインスタンスを示すメッセージ
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        #endregion InvalidMessage

        #region CopyTo

        /// <summary>
        /// インスタンスの値を引数に指定したインスタンスにコピーを行う
        /// </summary>
        /// <remarks>
        /// 指定のオブジェクトにデータコピーを行います
        /// </remarks>
        /// <param name="obj">複製先</param>
        public void CopyTo(BEMasterLock obj)
        {
            // Field copying is done entirely by BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion CopyTo

        #region Clone

        #region ICloneable メンバ

        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <remarks>
        /// 自身と同じ内容のインスタンスを返します。
        /// </remarks>
        /// <returns>クローン</returns>
        public new BEMasterLock Clone()
        {
            return (BEMasterLock)(base.Clone());
        }

        #endregion

        #endregion Clone

        #region フォーム間データ引き渡し用

        /// <summary>フォーム間データ引き渡し用表示文字列を取得する</summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                // The display text is always the fixed MasterName, whatever IDs this lock holds.
                ret.Append(MasterName);
                return (ret.ToString());
            }
        }

        #endregion フォーム間データ引き渡し用

        #region マスター管理情報

        /// <summary>
        /// マスター管理情報テーブルの物理名
        /// </summary>
        public const string PhysicalTableName = "MasterLock";

        /// <summary>
        /// マスターエンティティの装飾文字列
        /// </summary>
        public const string MasterName = "マスターロック";

        #endregion マスター管理情報

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEMasterLock() { }
    }
}
