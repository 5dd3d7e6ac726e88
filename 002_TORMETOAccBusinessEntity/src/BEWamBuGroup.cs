/*
 * Holds one 電子開示システム拠点区分 record: IDs, a type that must be BuGroup or CommonBuGroup, a code, a
 * name, an output order, a target flag and a child list of BEWamBu, and checks that the record is
 * valid. Each static Validate* method puts its checks in a delegate and passes it to
 * ValidateItemHelper together with the caller's throwOnError flag. The instance Validate calls
 * each of them with throwOnError true and catches each TormetoBEException separately, so one
 * failure does not stop the later checks. It joins the messages into m_InvalidMessage, which
 * GetInvalidMessage returns, so Validate has to run before that message is read. Copying and
 * cloning go through BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{

    #region BEWamBuGroup(電子開示システム拠点区分)
    /// <summary>
    /// 電子開示システム拠点区分
    /// </summary>
    /// <remarks>Cloneメソッドなどで使用される Dictionary プロパティをシリアライズ化出来るようにする為、DictionarySerializableAttribute属性指定をすること。</remarks>
    public class BEWamBuGroup
        : BusinessEntityBase, ICloneable, IMasterCodeAndName
    {
        #region メンバ変数
        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "電子開示システム拠点区分";
        /// <summary>
        /// 共通マスタ名
        /// </summary>
        public const string MasterNameCommon = "電子開示システム共通拠点区分";
        /// <summary>
        /// ID の項目名
        /// </summary>
        public const string IdCaption = "ID";
		/// <summary>
		/// 区分 の項目名
		/// </summary>
		public const string TypeCaption = "区分";
        /// <summary>
        /// 事業区分ID の項目名
        /// </summary>
        public const string MgrIdCaption = "事業区分ID";
        /// <summary>
        /// 拠点区分ID の種類
        /// </summary>
        public const string BuGroupIdCaption = "拠点区分ID";
        /// <summary>
        /// 連携対象 の項目名
        /// </summary>
        public const string IsTargetCaption = "連携対象";
        /// <summary>
        /// 拠点コード の項目名
        /// </summary>
        public const string CodeCaption = "拠点コード";
        /// <summary>
        /// 拠点名 の項目名
        /// </summary>
        public const string NameCaption = "拠点名";
        /// <summary>
        /// 拠点名 の入力文字列長
        /// </summary>
        public const int NameLength = 40;
        /// <summary>
        /// 更新日付時間 の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 出力順位 の項目名
        /// </summary>
        public const string OrderNumberCaption = "出力順位";
        /// <summary>
        /// 電子開示システムサービス区分リスト の項目名
        /// </summary>
        public const string WamBuListCaption = "電子開示システムサービス区分リスト";
        /// <summary>
        /// 検証エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;
		/// <summary>
		/// 区分
		/// </summary>
		private WamMgrBuType m_Type;
        /// <summary>
        /// 事業区分ID
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 拠点区分ID
        /// </summary>
        private int m_BuGroupId;
        /// <summary>
        /// 連携対象
        /// </summary>
        private bool m_IsTarget;
        /// <summary>
        /// 拠点コード
        /// </summary>
        private string m_Code = string.Empty;
        /// <summary>
        /// 拠点名
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 出力順位
        /// </summary>
        private int m_OrderNumber;
        /// <summary>
        /// 電子開示システムサービス区分リスト
        /// </summary>
        private System.Collections.Generic.List<BEWamBu> m_WamBuList = new System.Collections.Generic.List<BEWamBu>();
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

		#region 区分
		/// <summary>
		/// 区分
		/// </summary>
		[ToStringParameterAttribute]
		public WamMgrBuType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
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

        #region 拠点区分ID
        /// <summary>
        /// 拠点区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int BuGroupId
        {
            get
            {
                return m_BuGroupId;
            }
            set
            {
                m_BuGroupId = value;
            }
        }
        #endregion

        #region 連携対象
        /// <summary>
        /// 連携対象
        /// </summary>
        public bool IsTarget
        {
            get
            {
                return m_IsTarget;
            }
            set
            {
                m_IsTarget = value;
            }
        }
        #endregion

        #region 拠点コード
        /// <summary>
        /// 拠点コード
        /// </summary>
        [ToStringParameterAttribute]
        public string Code
        {
            get
            {
                return m_Code;
            }
            set
            {
                // A null code is stored as an empty string, and trailing whitespace is removed
                // before storing, so "A01  " becomes "A01" and the field is never null.
                m_Code = (value ?? string.Empty).TrimEnd();
            }
        }
        #endregion

        #region 拠点名
        /// <summary>
        /// 拠点名
        /// </summary>
        [ToStringParameterAttribute]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // A null name becomes empty and trailing whitespace is trimmed, so m_Name is never
                // null and the 40-character check in ValidateName only counts the trimmed text.
                m_Name = (value ?? string.Empty).TrimEnd();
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

        #region 出力順位
        /// <summary>
        /// 出力順位
        /// </summary>
        [ToStringParameterAttribute]
        public int OrderNumber
        {
            get
            {
                return m_OrderNumber;
            }
            set
            {
                m_OrderNumber = value;
            }
        }
        #endregion

        #region 電子開示システムサービス区分リスト
        /// <summary>
        /// 電子開示システムサービス区分リスト
        /// </summary>
        public System.Collections.Generic.List<BEWamBu> WamBuList
        {
            get
            {
                return m_WamBuList;
            }
            set
            {
                // The list reference is stored as given, with no copy and no null check, so the
                // caller and this entity share one list afterwards.
                m_WamBuList = value;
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
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The ID is compared against 0 through EntityValidator; the exact bound and the
                // exception raised come from that helper.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        #endregion

		#region 区分 入力検証
		/// <summary>
		/// 区分 入力検証
		/// </summary>
		/// <param name="type">検証する 区分</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外に持たせるタグ</param>
		/// <returns>検証結果</returns>
		/// <exception cref="TormetoBEException">値がエラー</exception>
		/// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
		public static bool ValidateType(WamMgrBuType type, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate ()
			{
				// The enum check runs first, so a value that is not defined in WamMgrBuType is
				// reported by CheckEnum before the narrower rule below is applied.
				EntityValidator.CheckEnum(type, typeof(WamMgrBuType), TypeCaption, tag);
				// Only two members of WamMgrBuType are accepted here, and any other defined member
				// is rejected. The rejection is a TormetoBEEnumException that carries TypeCaption
				// and the caller's tag.
				if (type != WamMgrBuType.BuGroup && type != WamMgrBuType.CommonBuGroup)
				{
					throw new TormetoBEEnumException(TypeCaption, $"{TypeCaption}にWamMgrBuType.BuGroupまたはWamMgrBuType.CommonBuGroup以外を設定することはできません。", tag);
				}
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
            return ValidateItemHelper(throwOnError, delegate()
            {
                // This uses the same threshold of 0 as ValidateId, and the same threshold appears
                // in ValidateMgrBuGroupId.
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }
        #endregion

        #region 拠点区分ID 入力検証
        /// <summary>
        /// 拠点区分ID 入力検証
        /// </summary>
        /// <param name="buGroupId">検証する 拠点区分ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The 拠点区分ID is checked against 0 in the same way as MgrId and Id.
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }
        #endregion

		#region 事業区分ID・拠点区分ID・区分 入力検証
		/// <summary>
		/// 事業区分ID・拠点区分ID・区分 入力検証
		/// </summary>
		/// <param name="mgrId">検証する 事業区分ID</param>
		/// <param name="buGroupId">検証する 拠点区分ID</param>
		/// <param name="type">検証する 区分</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外に持たせるタグ</param>
		/// <returns>検証結果</returns>
		/// <exception cref="TormetoBEException">値がエラー</exception>
		/// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
		public static bool ValidateMgrBuGroupId(int mgrId, int buGroupId, WamMgrBuType type, bool throwOnError, object tag)
		{
			// The combined check first runs the three single-field validators and then applies the
			// rule that ties MgrId and BuGroupId to Type.
			return ValidateItemHelper(throwOnError, delegate ()
			{
				// The three single-field checks are called with throwOnError true, so any failure
				// throws out of this delegate, and the pairing rule below runs only when all three
				// pass. They receive the outer tag, which in Validate is the (MgrId, BuGroupId)
				// tuple.
				ValidateMgrId(mgrId, true, tag);
				ValidateBuGroupId(buGroupId, true, tag);
				ValidateType(type, true, tag);
				// For a BuGroup record, MgrId must be exactly 0 and BuGroupId must be at least 1.
				// For example, (0, 5) passes, while (2, 5) and (0, 0) both throw with both
				// captions joined as "事業区分ID, 拠点区分ID".
				if (type == WamMgrBuType.BuGroup)
				{
					if (mgrId != 0 || buGroupId <= 0)
					{
						throw new TormetoBEException(String.Join(", ", MgrIdCaption, BuGroupIdCaption), "区分が拠点区分の場合は、事業区分IDに 0 、拠点区分ID に 1 以上を設定してください。", tag);
					}
				}
				else if (type == WamMgrBuType.CommonBuGroup)
				{
					// For a CommonBuGroup record the rule is reversed: MgrId must be at least 1
					// and BuGroupId must be 0. For example, (3, 0) passes and (3, 2) throws.
					if (mgrId <= 0 || buGroupId != 0)
					{
						throw new TormetoBEException(String.Join(", ", MgrIdCaption, BuGroupIdCaption), "区分が共通拠点区分の場合は、事業区分IDに 1 以上 、拠点区分ID に 0 を設定してください。", tag);
					}
				}
			});
		}
		#endregion

		#region 拠点名 入力検証
		/// <summary>
		/// 拠点名 入力検証
		/// </summary>
		/// <param name="name">検証する 拠点名</param>
		/// <param name="isTarget">連携対象かどうか</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外に持たせるタグ</param>
		/// <returns>検証結果</returns>
		/// <exception cref="TormetoBEException">値がエラー</exception>
		/// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
		public static bool ValidateName(string name, bool isTarget, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // When the record is a link target, the name also has to be non-empty. When it is
                // not a target, an empty name is accepted as long as it is not null and fits
                // NameLength.
                if(isTarget)
                {
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    // The length limit is NameLength (40), measured by CheckUnicodeLength, and it
                    // is applied to the value passed in, which for instance data has already been
                    // trimmed by the Name setter.
                    EntityValidator.CheckUnicodeLength(name, NameLength, NameCaption, tag);
                    EntityValidator.CheckEmpty(name, NameCaption, tag);
                }
                else
                {
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    EntityValidator.CheckUnicodeLength(name, NameLength, NameCaption, tag);
                }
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
            // Returns whatever the last Validate call left behind. The value is empty if Validate
            // has never run or if the last run passed.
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
            // The stored message is cleared before any check runs, so a run that passes does not
            // keep the errors of an earlier failed run.
            m_InvalidMessage = string.Empty;

            // ID 検証
            try
            {
                // Each check is called with throwOnError true and its own try block, so every
                // failing field adds one line instead of the first failure ending validation. The
                // tag passed in is the value being checked.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

			// 区分 検証
			try
			{
				// The Type check is also repeated inside ValidateMgrBuGroupId below, so an invalid
				// Type can produce two message lines, one from this check and one from the
				// combined check.
				ValidateType(Type, true, Type);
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

            // 拠点区分ID 検証
            try
            {
                ValidateBuGroupId(BuGroupId, true, BuGroupId);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 事業区分ID・拠点区分ID・区分 検証
            try
            {
                // The tag here is a PTuple of (MgrId, BuGroupId), because the pairing error
                // concerns both fields together rather than one value.
                ValidateMgrBuGroupId(MgrId, BuGroupId, Type, true, PTuple.Create(MgrId, BuGroupId));
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 拠点名 検証
            try
            {
                // IsTarget is passed in so that the empty-name rule depends on the record's own
                // target flag.
                ValidateName(Name, IsTarget, true, Name);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 検証エラーが有ればエラーを返す
            if(messageBuilder.Length > 0)
            {
                // Messages are separated by AppendLine, so the stored text ends with a line break
                // after each failed check.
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
        public void CopyTo(BEWamBuGroup obj)
        {
            // Only the base-class copy is performed; no field is copied in this class's code.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public new BEWamBuGroup Clone()
        {
            // This hides the base Clone with a typed version. The object returned by the base is
            // cast to BEWamBuGroup, so callers do not need to cast.
            return (BEWamBuGroup)base.Clone();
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
                // Always returns MasterName, whichever Type the record has.
                return BEWamBuGroup.MasterName;
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
