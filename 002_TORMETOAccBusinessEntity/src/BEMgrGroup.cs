/*
 * Holds one management group record: its ID, a "*"-prefixed code, an extended code, a kana index,
 * a name, a source ID, an update time and the list of entries that belong to it. Each checked
 * field has a static Validate method that wraps EntityValidator calls in ValidateItemHelper, so
 * the same rule can be run on a bare value. BEMgrGroupCondition does this with ID, code and name.
 * The instance Validate calls these methods with throwOnError true and catches every
 * TormetoBEException. It keeps the joined messages for GetInvalidMessage. The entry list is
 * checked by asking each BEMgrGroupEntry to validate itself.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TORMETO.Acc.BusinessEntity
{
	#region 管理グループエンティティ

	/// <summary>
	/// 管理グループエンティティ
	/// </summary>
	[Serializable]
	public partial class BEMgrGroup 
		: BusinessEntityBase, IMasterCodeAndName, IBuMasterLock, IMgrMasterLock, IMasterKana
	{
		#region IMasterCodeAndName member

		/// <summary>
        /// コードの各コードに付加される記号
        /// </summary>
        public const string CodePrefix = "*";

		/// <summary>コード書式文字列</summary>
		private const string CodePattern = @"\*[0-9a-zA-Z\uFF61-\uFF9F ]+";


		#endregion


		#region IMasterDeletable member
		#endregion

		#region IMasterId member
		#endregion

		#region IMasterEntity member

		#region 物理名・論理名

		/// <summary>
		/// 物理名（テーブル名）
		/// </summary>
		public const string PhysicalTableName = "MgrGroup";

		/// <summary>
		/// 論理名
		/// </summary>
		public const string MasterName = "管理グループ";

		#endregion

		#region 管理グループID

		/// <summary>
		/// IDの表示名
		/// </summary>
		public const string IdCaption = "管理グループID";

		/// <summary>
		/// 管理グループIDのフィールド変数
		/// </summary>
		private int m_Id = 0;

		#endregion

		#region 管理グループコード

		/// <summary>
		/// コードの表示名
		/// </summary>
		public const string CodeCaption = "管理グループコード";

		/// <summary>コード長</summary>
		public const int CodeLength = 4;

		#endregion

		#region 拡張管理グループコード

		/// <summary>
		/// 拡張コードの表示名
		/// </summary>
		public const string ExtendedCodeCaption = "拡張管理グループコード";

		/// <summary>
		/// 拡張コードのバイト数
		/// </summary>
		public const int ExtendedCodeLength = 20;

		#endregion

		#region カナ

		/// <summary>
		/// カナの表示名
		/// </summary>
		public const string KanaCaption = "ｶﾅ索引";


		/// <summary>
		/// カナのバイト数
		/// </summary>
		public const int KanaLength = 5;

		#endregion

		#region 管理グループ名

		/// <summary>
		/// 名称の表示名
		/// </summary>
		public const string NameCaption = "管理グループ名";

        /// <summary>
        /// 名称のバイト数
        /// </summary>
        public const int NameLength = 40;

		#endregion

		#endregion

		#region IMasterInfo member

		#region 更新元管理グループID
		/// <summary>
		/// 更新元IDのテーブル名
		/// </summary>
		public const string OrgIdCaption = "更新元管理グループID";

		/// <summary>
		/// 更新元IDのフィールド変数
		/// </summary>
		private int m_OrgId = 0;

		#endregion

		#endregion

		#region 管理グループ内容リスト

		/// <summary>
		/// 管理グループ内容リストのテーブル名
		/// </summary>
		public static readonly string MgrGroupEntryListCaption = "管理グループ内容リスト";

		#endregion

		#region 更新日付時間
		/// <summary>
		/// 更新日付時間のテーブル名
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";

		/// <summary>
		/// 更新日付時間のフィールド変数
		/// </summary>
		private DateTime m_UpdateTime = DateTime.MinValue;

		#endregion

        #region ロック種別

        /// <summary>
        /// 多段組織に入った場合、多段組織での上部（多段組織区分：下段）の
        /// 同一IDのエンティティにロックされているかどうか
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 多段組織に入った場合、多段組織での下部（多段組織区分：上段）の
        /// 同一IDのエンティティにロックされているかどうか
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion

        #region エラーメッセージ
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// エラーメッセージを取得
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text left by the latest Validate call. It is empty before any call and
			// after a call that passed.
			return m_InvalidMessage;
		}
		#endregion



		#region コンストラクタ/ファイナライザ

		/// <summary>
		/// デフォルトコンストラクタ 
        /// </summary>
        public BEMgrGroup()
        {
            // The lists start empty rather than null. This gives Validate's entry-list check a
            // list to walk on a fresh entity and lets callers Add without a null test.
            this.MgrGroupEntryList = new List<BEMgrGroupEntry>();
			// Both lock types start at None, and nothing in this class sets them afterwards.
			BuLockType = MasterLockType.None;
			MgrLockType = MasterLockType.None;
            ExpandIdList = new List<int>();				
            ExpandMgrIdList = new List<int>();			
        }		
		#endregion

        #region プロパティ

		#region 管理グループID

		/// <summary>
		/// 管理グループID
		/// </summary>
		[ToStringParameter]
		public int Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}
		#endregion		

		#region 管理グループコード
		
		/// <summary>
		/// 管理グループコード
		/// </summary>
		[ToStringParameter]
		public string Code
		{
			get { return this.m_Code; }
			// Null becomes empty and trailing whitespace is trimmed, so "*A1  " is stored as
			// "*A1". A trailing-space error from CheckCode can therefore only come from a value
			// passed straight to ValidateCode, not from one set through this property.
			set { this.m_Code = value == null ? string.Empty : value.TrimEnd(); }
		}
		private string m_Code = string.Empty;

		#endregion

		#region 拡張管理グループコード

		/// <summary>
		/// 拡張管理グループコード
		/// </summary>
		[ToStringParameter]
        public string ExtendedCode
		{
            get { return this.m_ExtendedCode; }
            // This uses the same null-to-empty and TrimEnd rule as Code, so an unset extended code
            // is an empty string, never null.
            set { this.m_ExtendedCode = value == null ? string.Empty : value.TrimEnd(); }
		}
        private string m_ExtendedCode = string.Empty;

		#endregion

		#region カナ
		/// <summary>
		/// カナ
		/// </summary>
		public string Kana
		{
			get { return this.m_Kana; }
			// Kana and Name are normalised the same way, so the length checks in Validate measure
			// the trimmed text.
			set { this.m_Kana = value == null ? string.Empty : value.TrimEnd(); }
		}
		private string m_Kana = string.Empty;

		#endregion

		#region 管理グループ名
		
		/// <summary>
		/// 管理グループ名
		/// </summary>
		[ToStringParameter]
		public string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value == null ? string.Empty : value.TrimEnd(); }
		}
		private string m_Name = string.Empty;

		#endregion

		#region 更新元管理グループID
		/// <summary>
		/// 更新元ID
		/// </summary>
		[ToStringParameter]
		public int OrgId
		{
			get { return this.m_OrgId; }
			set { this.m_OrgId = value; }
		}
		#endregion

		#region 管理グループ内容リスト
		/// <summary>
		/// 管理グループ内容リスト
		/// </summary>
		[XmlIgnore]
		public List<BEMgrGroupEntry> MgrGroupEntryList { get; set; }
		#endregion		
		
		#region 表示中の多段組織管理区分の配下に属する管理部門IDリスト
		/// <summary>
		/// 表示中の多段組織管理区分の配下に属する管理部門IDリスト
		/// </summary>
		[XmlIgnore]
		public List<int> ExpandMgrIdList { get; set; }
		#endregion		
		
		#region 表示中の多段組織管理区分の配下に属する部門ID（＋グループの分類階層３の部門ID）リスト
		/// <summary>
		/// 表示中の多段組織管理区分の配下に属する部門ID（＋グループの分類階層３の部門ID）リスト
		/// </summary>
		[XmlIgnore]
		public List<int> ExpandIdList { get; set; }
		#endregion

		#region 更新日付時間
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			// Validate does not check UpdateTime, which stays DateTime.MinValue until it is set.
			set { m_UpdateTime = value; }
		}


        #endregion

        #endregion 

        #region インスタンスメソッド

		#region コピー＆QS・Web間受け渡し用
        
		/// <summary>
        /// 渡されたインスタンスにコピー
        /// </summary>
        /// <param name="obj">コピー先のクラス</param>
        public void CopyTo(BEMgrGroup obj)
		{
			// All copying is done by BusinessEntityBase; this overload only narrows the parameter
			// type.
			base.CopyTo(obj);
		}

        /// <summary>
        /// 自分自身を返す
        /// </summary>
        /// <returns></returns>
        public new BEMgrGroup Clone()
		{
			// The new modifier hides the base Clone so callers get a typed BEMgrGroup. The copy
			// itself is made by BusinessEntityBase.Clone.
			return (BEMgrGroup)base.Clone();
		}
		#endregion

		#region Validate

		/// <summary>
		/// プロパティの整合性検査を行います
		/// </summary>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public bool Validate()
		{
			//不正メッセージ
			System.Text.StringBuilder message = new System.Text.StringBuilder();
			// The message is cleared first, so text from an earlier failed call does not survive a
			// later pass.
			this.m_InvalidMessage = string.Empty;

			// Each field check has its own try, so one failure does not skip the checks after it.
			// The field's value is passed as the tag, and each caught message becomes one line.
			// The lock types and the two Expand lists are not checked.
			try
			{
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateCode(this.Code, true, this.Code);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateExtendedCode(this.ExtendedCode, true, this.ExtendedCode);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateKana(this.Kana, true, this.Kana);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				// Any bad entry shows up here as one line naming its index; see
				// ValidateMgrGroupEntryList.
				ValidateMgrGroupEntryList(this.MgrGroupEntryList, true, this.MgrGroupEntryList);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateOrgId(this.OrgId, true, this.OrgId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			// Any appended line means failure. For example, a bad code and a bad name give a
			// two-line stored message and false.
			if (0 < message.Length)
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}
		#endregion


		#endregion

		#region ValidateItem

		#region ID

		/// <summary>
		/// IDを検証します。想定しているインスタンス内の補正は実施しない
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">

		/// エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// The check runs inside ValidateItemHelper with the caller's throwOnError. Validate
			// and BEMgrGroupCondition both pass true and catch TormetoBEException themselves.
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				// The ID is compared with 0 through CheckGreater, and IdCaption names the field in
				// the message. The default m_Id of 0 is exactly the boundary value.
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			}));
		}

		#endregion

		#region Code

		/// <summary>
		/// コードを検証します。想定しているインスタンス内の補正は実施しない
		/// </summary>
		/// <param name="code">コード</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateCode(string code, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				// Order matters here. CheckCode reads target.Length and would throw
				// NullReferenceException on null, so the null and empty checks come before it.
				EntityValidator.CheckNull(code, CodeCaption, tag);
				EntityValidator.CheckEmpty(code, CodeCaption, tag);
				EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
				// CheckCode adds the "*"-prefix and character-set rule. A plain "A1" fails here
				// even though it contains only half-width characters.
				CheckCode(code, CodeCaption, tag);
			}));
		}

		#endregion

		#region ExtendedCode

		/// <summary>
		/// 拡張コードを検証します。想定しているインスタンス内の補正は実施しない
		/// </summary>
		/// <param name="extendedCode">拡張コード</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateExtendedCode(string extendedCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				// Unlike ValidateCode, there is no CheckEmpty here. An empty extended code
				// therefore reaches CheckCode, where an empty match has the same length as the
				// empty string and passes.
				EntityValidator.CheckNull(extendedCode, ExtendedCodeCaption, tag);
                EntityValidator.CheckHarfCharacters(extendedCode, ExtendedCodeCaption, tag);				
                // Length is checked against ExtendedCodeLength (20) before the pattern check runs.
                EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, ExtendedCodeCaption, tag);
				CheckCode(extendedCode, ExtendedCodeCaption, tag);
			}));
		}

		#endregion

		#region Kana

		/// <summary>
		/// カナを検証します。想定しているインスタンス内の補正は実施しない
		/// </summary>
		/// <param name="kana">カナ</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateKana(string kana, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				EntityValidator.CheckNull(kana, KanaCaption, tag);																
                // Kana is checked against KanaLength (5) and then for half-width characters. There
                // is no emptiness check, so an empty kana is not rejected for being empty.
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);				
				EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
			}));
		}

		#endregion

		#region Name

		/// <summary>
		/// 名称を検証します。想定しているインスタンス内の補正は実施しない
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateName(string name, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				EntityValidator.CheckNull(name, NameCaption, tag);
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				// Name is the only text field here that is both limited to NameLength (40) and
				// required to be non-empty.
				EntityValidator.CheckEmpty(name, NameCaption, tag);
			}));
        }

        #endregion

        #region OrgId

        /// <summary>
        /// 更新元IDを検証します
        /// </summary>
        /// <param name="orgId">更新元ID</param>
        /// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
        /// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
        /// <returns>
        /// プロパティの値が有効な場合は true
        /// プロパティの値が無効な場合は false
        /// </returns>
        public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate()
            {
                // This is the same rule as ValidateId, applied to the source ID and reported under
                // its own caption.
                EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
            }));
        }

        #endregion

        #region MgrGroupEntryList

        /// <summary>
        /// 管理グループ内容リストを検証します
        /// </summary>
        /// <param name="mgrGroupEntryList">管理グループ内容リスト</param>
        /// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
        /// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
        /// <returns>
        /// プロパティの値が有効な場合は true
        /// プロパティの値が無効な場合は false
        /// </returns>
        public static bool ValidateMgrGroupEntryList(List<BEMgrGroupEntry> mgrGroupEntryList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate()
            {
                // The list has to be checked for null before the loop reads Count.
                EntityValidator.CheckNull(mgrGroupEntryList, MgrGroupEntryListCaption, tag);

				// Entries are checked in order, and the first failing one throws and ends the
				// loop. Only one index is reported even when several entries are bad. The index is
				// zero-based, so a bad third entry gives index 2.
				for (int index = 0; index < mgrGroupEntryList.Count; index++)
				{
					BEMgrGroupEntry entry = mgrGroupEntryList[index];
					// A null slot is caught here, before Validate is called on it.
					EntityValidator.CheckNull(entry, "管理グループ内容", tag);
					if (!entry.Validate())
					{
						// The message carries only the index. The entry's own reasons stay in that
						// entry's GetInvalidMessage.
						throw new TormetoBEException(string.Format("index {0} 番目の管理グループ内容が不正です。", index));
					}
				}
			}));
        }

        #endregion
		
		#endregion

		#region 画面表示用メソッド

		#region DisplayEntity

		/// <summary>
		/// DisplayEntity
		/// </summary>
		public string DisplayEntity
		{
			// Builds the label as a fixed prefix, then the code, a space and the name inside
			// brackets. Code "*A1" with name "Sales" gives "管理グループ [*A1 Sales]", and an empty name
			// leaves a space before the closing bracket.
			get
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				text.Append("管理グループ [");
				text.Append(this.Code);
				text.Append(" ");
				text.Append(this.Name);
				text.Append("]");
				return text.ToString();
			}
		}
		#endregion	
		
		#endregion

		#region Checkメソッド

		/// <summary>
		/// コードを検証
		/// </summary>
		/// <param name="target">チェック対象文字列</param>
		/// <param name="itemName">項目名</param>
		/// <param name="tag">エラーの場合の診断用タグ</param>
		private static void CheckCode(string target, string itemName, object tag)
		{
            // A new Regex is built on every call. CodePattern allows "*" followed by one or more
            // ASCII letters or digits, half-width katakana (U+FF61–U+FF9F) or spaces. Match
            // returns the first match found anywhere in the string, so comparing its length with
            // the target's length requires the whole string to match. For example, "*A B" passes.
            // "x*AB" matches only "*AB" (3 ≠ 4) and fails. "A1" gives length 0 and fails. "*AB "
            // matches fully but is rejected by the trailing-space test. An empty string passes,
            // because 0 equals 0.
            Regex regex = new Regex(CodePattern);

            //コードチェック
            if (regex.Match(target).Length != target.Length || target.StartsWith(" ") || target.EndsWith(" "))
            {
				string useName = itemName;
				// A null or empty itemName is replaced by a generic label in the message text,
				// while the raw itemName is still passed as the exception's first argument.
				if (string.IsNullOrEmpty(itemName))
				{
					useName = "この項目";
				}
				throw new TormetoBEStringRegexException(
					itemName, 
					string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", useName),
					tag,
					CodePattern);
            }
        }

		#endregion
	}
	#endregion
}
