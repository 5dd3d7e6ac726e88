/*
 * Holds one 電子開示システム事業区分 record, made of an ID, a MgrId, a WamMgrType and a child list of
 * BEWamBuGroup, and validates it. The static Validate* methods each hand one EntityValidator check
 * to ValidateItemHelper along with the caller's throwOnError flag. The instance Validate calls all
 * three with throwOnError true and catches TormetoBEException per field, so it collects every
 * failure. It stores the joined text for GetInvalidMessage, which therefore only means something
 * after Validate has run. Copy and clone delegate to BusinessEntityBase and cast the result back
 * to this type.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{

    #region BEWamMgr(電子開示システム事業区分)
    /// <summary>
    /// 電子開示システム事業区分
    /// </summary>
    /// <remarks>Cloneメソッドなどで使用される Dictionary プロパティをシリアライズ化出来るようにする為、DictionarySerializableAttribute属性指定をすること。</remarks>
    public class BEWamMgr
        : BusinessEntityBase, ICloneable
    {
        #region メンバ変数
        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "電子開示システム事業区分";
        /// <summary>
        /// ID の項目名
        /// </summary>
        public const string IdCaption = "ID";
        /// <summary>
        /// 事業区分ID の種類
        /// </summary>
        public const string MgrIdCaption = "事業区分ID";
        /// <summary>
        /// 事業区分タイプ の項目名
        /// </summary>
        public const string MgrTypeCaption = "事業区分タイプ";
        /// <summary>
        /// 更新日付時間 の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 電子開示システム拠点区分リスト の項目名
        /// </summary>
        public const string WamBuGroupListCaption = "電子開示システム拠点区分リスト";
        /// <summary>
        /// 検証エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// 事業区分ID
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 事業区分タイプ
        /// </summary>
        private WamMgrType m_MgrType;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 電子開示システム拠点区分リスト
        /// </summary>
        private System.Collections.Generic.List<BEWamBuGroup> m_WamBuGroupList = new System.Collections.Generic.List<BEWamBuGroup>();
        #endregion

        #region プロパティ
        #region ID
        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameterAttribute]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        #endregion

        #region 事業区分ID
        /// <summary>
        /// 事業区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
            }
        }
        #endregion

        #region 事業区分タイプ
        /// <summary>
        /// 事業区分タイプ
        /// </summary>
        [ToStringParameterAttribute]
        public WamMgrType MgrType
        {
            get
            {
                return m_MgrType;
            }
            set
            {
                m_MgrType = value;
            }
        }
        #endregion

        #region 更新日付時間
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }
        #endregion

        #region 電子開示システム拠点区分リスト
        /// <summary>
        /// 電子開示システム拠点区分リスト
        /// </summary>
        public System.Collections.Generic.List<BEWamBuGroup> WamBuGroupList
        {
            get
            {
                return m_WamBuGroupList;
            }
            set
            {
                // The given list is stored as the same reference, with no copy and no null check,
                // so changes the caller makes to it afterwards show through this entity.
                m_WamBuGroupList = value;
            }
        }
        #endregion
        #endregion

        #region メソッド
        #region ID 入力検証
        /// <summary>
        /// ID 入力検証
        /// </summary>
        /// <param name="id">検証する ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        #endregion

        #region 事業区分ID 入力検証
        /// <summary>
        /// 事業区分ID 入力検証
        /// </summary>
        /// <param name="mgrId">検証する 事業区分ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // MgrId is compared against 1, while Id here and BEWamBuGroup.ValidateMgrId
                // compare against 0. So this check and the BEWamBuGroup check do not accept the
                // same range of MgrId values.
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }
        #endregion

        #region 事業区分タイプ 入力検証
        /// <summary>
        /// 事業区分タイプ 入力検証
        /// </summary>
        /// <param name="mgrType">検証する 事業区分タイプ</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateMgrType(WamMgrType mgrType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // Only whether the value is a defined WamMgrType member is checked. Unlike
                // BEWamBuGroup.ValidateType, there is no further restriction to particular
                // members.
                EntityValidator.CheckEnum(mgrType, typeof(WamMgrType), MgrTypeCaption, tag);
            });
        }
        #endregion

        #region 検証エラーメッセージ取得
        /// <summary>
		/// 検証エラーメッセージ取得
		/// </summary>
		/// <returns>検証エラーメッセージ（検証済みでない場合は empty）</returns>
		/// <remarks>メソッド Validate を実行後に取得できるメッセージ</remarks>
		public string GetInvalidMessage()
        {
            // Returns the text from the last failed Validate, or an empty string if Validate has
            // not run or last passed.
            return m_InvalidMessage;
        }
        #endregion

        #region 検証
        /// <summary>
		/// 検証
		/// </summary>
		/// <returns>検証結果</returns>
		/// <remarks>検証エラーは GetInvalidMessage で取得可能</remarks>
		public bool Validate()
        {
            // 検証エラーメッセージ初期化
			var messageBuilder = new System.Text.StringBuilder();
            // The previous message is cleared first, so a later successful Validate leaves
            // GetInvalidMessage empty.
            m_InvalidMessage = string.Empty;

            // ID 検証
            try
            {
                // Each field is checked in its own try block with its own value as the tag, so a
                // bad Id does not hide a bad MgrId or MgrType.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 事業区分ID 検証
            try
            {
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 事業区分タイプ 検証
            try
            {
                ValidateMgrType(MgrType, true, MgrType);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 検証エラーが有ればエラーを返す
            if(messageBuilder.Length > 0)
            {
                // Any collected text means at least one check failed. The message lines, each
                // ending in a line break, are kept for GetInvalidMessage.
                m_InvalidMessage = messageBuilder.ToString();
                return false;
            }

            return true;
        }
        #endregion

        #region 複製
        /// <summary>
        /// 複製
        /// </summary>
        /// <param name="obj">複製されたオブジェクト</param>
        /// <remarks>※使用する場合は、【ダウンキャスト】クラスの CopyTo を呼び出さないと様々なデータがコピーされないので注意</remarks>
        public void CopyTo(BEWamMgr obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public new BEWamMgr Clone()
        {
            // This hides the base Clone. The object the base produces is cast to BEWamMgr so
            // callers get the typed copy directly.
            return (BEWamMgr)base.Clone();
        }
        #endregion

        #region 表示用エンティティ名取得プロパティ
        /// <summary>
        /// 表示用エンティティ名取得プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always returns MasterName, whatever MgrType the record has.
                return BEWamMgr.MasterName;
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
