/*
 * Holds one Mgr record and checks it: id, code, extended code, name, kana index, deletable flag,
 * source id, update time and a lock type. Each static ValidateX runs a fixed chain of
 * EntityValidator calls inside ValidateItemHelper. Validate calls six of them with throwOnError
 * true and keeps one message line per failing field for GetInvalidMessage. The string setters turn
 * null into empty and strip trailing whitespace, so the stored strings are never null. The null
 * checks inside the validators therefore only matter when the static methods are called directly.
 */
using System;
using System.Text;
using System.Xml.Serialization; //XMLシリアライズ属性を扱うため
using TORMETO.BaseFramework; 
using TORMETO.Acc.BusinessEntity.Interfaces;
namespace TORMETO.Acc.BusinessEntity
{
	///
	/// BEMgr.cs
	/// 会計区分
	///
	/// 会計区分のビジネスエンティティのファイルを新規作成しました。
	[Serializable]
	public class BEMgr :   
		TORMETO.BaseFramework.BusinessEntityBase,
		IMgrMasterLock,
		IMasterCodeAndName, IMasterName,
		IDeleteFlag,
		TORMETO.Acc.BusinessEntity.Interfaces.IMasterKana,
		IAccIntId,
		System.ICloneable,
		TORMETO.BaseFramework.IMasterExtendedCode,
		TORMETO.BaseFramework.IEntityUpdateTime,
		TORMETO.BaseFramework.IStandardMasterEntity
	{
		//エンティティ件数制限
		public const  int EntityLimitCount = 1000;

		//物理テーブル名
		public const string PhysicalTableName = "Mgr";

		// マスタの名称
		public static readonly string MasterName = TermTool.会計区分;
		
		#region ＩＤ
		//「ＩＤ」
		public static readonly string IdCaption = TermTool.会計区分 + "ID";
		private int m_Id;
		#endregion

		#region 会計名称
		//「会計名称」
		public static readonly string NameCaption = TermTool.会計名;
		//「会計正式名称」
		public static readonly string FormalNameCaption = TermTool.会計正式名;
		#endregion

		#region コード
		//「コード」
		public static readonly string CodeCaption = TermTool.会計区分 + "コード";
		// [IMasterCode].CodeLength
		public const int CodeLength = 3;
		#endregion

		#region 拡張コード
		// [IMasterExtendedCode].ExtendedCodeCaption
		public static readonly string ExtendedCodeCaption = "拡張" + TermTool.会計区分 + "コード";
		// [IMasterExtendedCode].ExtendedCodeLength
		public const int ExtendedCodeLength = 20;
		#endregion

		#region 名称
		// [IMasterName].NameLength
		public const int NameLength = 40;
		#endregion

		#region ｶﾅ索引
		//「ｶﾅ索引」
		public const string KanaCaption = ("ｶﾅ索引");
		//「ｶﾅ索引」の桁数
		public const int KanaLength = 5;
		#endregion
		#region 削除可能区分
		//「削除可能」
		public const string DeletableCaption = "削除可能区分";

		#endregion

		#region  更新元会計区分ID
		//「更新元会計区分ID」
		public static readonly string OrgIdCaption = "更新元" + TermTool.会計区分 + "ID";
		private int m_OrgId;
		#endregion
		

		#region 更新日付時間
		//「更新日付時間」
		public const string UpdateTimeCaption = "更新日付時間";
		private System.DateTime m_UpdateTime;
		#endregion

		// プロパティ、不正メッセージ
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// All four string fields start empty, and the setters keep them non-null, so the getters
		/// never return null.
		/// </summary>
		private string m_Code = string.Empty;
		private string m_ExtendedCode = string.Empty;
		private string m_Name = string.Empty;
		private string m_Kana = string.Empty;
		/// <summary>
		/// A new instance counts as deletable until this is set otherwise; Deletable is not checked
		/// by Validate.
		/// </summary>
		private bool m_Deletable = true;

		#region IMgrMasterLock メンバ
		/// <summary>
		/// Not checked by Validate; BEMgrForApi carries this value as a short.
		/// </summary>
		public  MasterLockType MgrLockType { get; set; }
		#endregion


		#region ValidateItem
		// ValidateItem
		//-------------
		#region ValidateId
		public static bool ValidateId(int id, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//ＩＤチェック, Greater
					EntityValidator.CheckGreater(id, 0, IdCaption, tag);
					
				});
		}
		#endregion
		#region ValidateCode
		/// <summary>
		/// Code is held to CodeLength (3) through CheckEqualLength, while ExtendedCode and Name go
		/// through CheckLength against 20 and 40.
		/// </summary>
		public static bool ValidateCode(string code, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//Nullチェック
					EntityValidator.CheckNull(code, CodeCaption, tag);
					//文字数チェック
					EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
					//数字のみチェック
					EntityValidator.CheckNumber(code, CodeCaption, tag);
					
				});
		}
		#endregion
		#region ValidateExtendedCode
		/// <summary>
		/// Applies the same CheckNumber rule as Code, but pairs it with CheckLength against
		/// ExtendedCodeLength instead of an exact length.
		/// </summary>
		public static bool ValidateExtendedCode(string extendedCode, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//Nullチェック
					EntityValidator.CheckNull(extendedCode, ExtendedCodeCaption, tag);
					//文字数チェック
					EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, ExtendedCodeCaption, tag);
					//数字のみチェック
					EntityValidator.CheckNumber(extendedCode, ExtendedCodeCaption, tag);
					
				});
		}
		#endregion
		#region ValidateName
		/// <summary>
		/// Name is the only field here that is also passed to CheckEmpty.
		/// </summary>
		public static bool ValidateName(string name, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//Nullチェック
					EntityValidator.CheckNull(name, NameCaption, tag);
					//文字数チェック
					EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
					//Empty
					EntityValidator.CheckEmpty(name, NameCaption, tag);
					
				});
		}
		#endregion
		#region ValidateKana
		/// <summary>
		/// Besides the null check and the length check against KanaLength (5), kana goes through
		/// CheckHarfCharacters.
		/// </summary>
		public static bool ValidateKana(string kana, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//必須チェック
					EntityValidator.CheckNull(kana, KanaCaption, tag);
					//文字数チェック
					EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
					//半角専用文字
					EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
					
				});
		}
		#endregion
		#region ValidateOrgId
		public static bool ValidateOrgId(int orgId, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//更新元会計区分IDチェック, Greater
					EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
					
				});
		}
		#endregion
		#endregion


		#region IBusinessEntityBase メンバ
		public bool Validate()
		{
			System.Text.StringBuilder buffInvalidMessage = new  System.Text.StringBuilder();

			// Reset first so that a passing run leaves no message behind from an earlier failure.
			m_InvalidMessage = string.Empty;

			#region ＩＤ
			// Each field is checked in its own try block so all failures are reported together, in
			// the order Id, Code, ExtendedCode, Name, Kana, OrgId. The value itself is passed as
			// the tag.
			try {					
				BEMgr.ValidateId(this.Id, true, this.Id);
			} catch(TORMETO.BaseFramework.TormetoBEException id_e) {
				buffInvalidMessage.AppendLine(id_e.Message);
			}
			#endregion

			#region コード
			try {					
				BEMgr.ValidateCode(this.Code, true, this.Code);
			} catch(TORMETO.BaseFramework.TormetoBEException code_e) {
				buffInvalidMessage.AppendLine(code_e.Message);
			}
			#endregion

			#region 拡張コード
			try {					
				BEMgr.ValidateExtendedCode(this.ExtendedCode, true, this.ExtendedCode);
			} catch(TORMETO.BaseFramework.TormetoBEException extendedCode_e) {
				buffInvalidMessage.AppendLine(extendedCode_e.Message);
			}
			#endregion

			#region 名称
			try {					
				BEMgr.ValidateName(this.Name, true, this.Name);
			} catch(TORMETO.BaseFramework.TormetoBEException name_e) {
				buffInvalidMessage.AppendLine(name_e.Message);
			}
			#endregion

			#region ｶﾅ索引
			try {					
				BEMgr.ValidateKana(this.Kana, true, this.Kana);
			} catch(TORMETO.BaseFramework.TormetoBEException kana_e) {
				buffInvalidMessage.AppendLine(kana_e.Message);
			}
			#endregion

			#region 更新元会計区分ID
			try {					
				BEMgr.ValidateOrgId(this.OrgId, true, this.OrgId);
			} catch(TORMETO.BaseFramework.TormetoBEException orgId_e) {
				buffInvalidMessage.AppendLine(orgId_e.Message);
			}
			#endregion

			// Any appended line means a failure. For example, a bad Code and a bad Name give two
			// lines, and the method returns false.
			if(0 < buffInvalidMessage.Length) {
				m_InvalidMessage = buffInvalidMessage.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region IMasterEntity メンバ
 		/// <summary>
 		/// Produces MasterName followed by the code and name inside brackets. For Code "001" and
 		/// Name "Main", the part after MasterName is "[001 Main]".
 		/// </summary>
 		public string DisplayEntity{
			get{
				StringBuilder buff = new StringBuilder();
				buff.AppendFormat("{0}[",MasterName);
				buff.Append(this.Code);
				buff.Append(" ");
				buff.Append(this.Name);
				buff.Append("]");
				return buff.ToString();
			}
		}

		#endregion
		#region Ｉｄ
		private const string IdTag = "id";
		[TORMETO.BaseFramework.ToStringParameter]
		public int Id
		{
			set { m_Id = value; }
			get { return m_Id; }
		}
		#endregion
		#region コード
		/// <summary>
		/// コード「ｺｰﾄﾞ」
		/// </summary>
		/// <history>
		/// <para>001 2012/10/01 キーワード検索対応</para>
		/// </history>
		private const string CodeTag = "code";
		[TORMETO.BaseFramework.ToStringParameter]
		public string Code
		{
			// Null becomes empty and trailing whitespace is removed, so "001  " is stored as
			// "001"; leading spaces are kept. ExtendedCode, Name and Kana below use the same rule.
			set { m_Code = (value ?? string.Empty).TrimEnd(); }
			get { return m_Code; }
		}
		#endregion
		#region 拡張コード
		private const string ExtendedCodeTag = "extendedCode";
		[TORMETO.BaseFramework.ToStringParameter]
		public string ExtendedCode
		{
			set { m_ExtendedCode = (value ?? string.Empty).TrimEnd(); }
			get { return m_ExtendedCode; }
		}
		#endregion
		#region 名称
		private const string NameTag = "name";
		[TORMETO.BaseFramework.ToStringParameter]
		public string Name
		{
			set { m_Name = (value ?? string.Empty).TrimEnd(); }
			get { return m_Name; }
		}
		#endregion
		#region ｶﾅ索引
		private const string KanaTag = "kana";
		public string Kana
		{
			set { m_Kana = (value ?? string.Empty).TrimEnd(); }
			get { return m_Kana; }
		}
		#endregion
		#region 削除可能区分
		private const string DeletableTag = "deletable";
		public bool Deletable
		{
			set { m_Deletable = value; }
			get { return m_Deletable; }
		}
		#endregion
		#region 更新元会計区分ＩＤ
		private const string OrgIdTag = "orgId";
		[TORMETO.BaseFramework.ToStringParameter]
		public int OrgId
		{
			set { m_OrgId = value; }
			get { return m_OrgId; }
		}
		#endregion
		#region 更新日付時間
		private const string UpdateTimeTag = "updateTime";
		public System.DateTime UpdateTime
		{
			set { m_UpdateTime = value; }
			get { return m_UpdateTime; }
		}
		#endregion


		#region IGetInvalidMessageImplメンバ
		public string GetInvalidMessage ()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// Delegates entirely to the base class.
		/// </summary>
		public void CopyTo (BEMgr obj)
		{
			base.CopyTo (obj);
		}

		/// <summary>
		/// Hides the base Clone to return BEMgr; the cast throws if base.Clone produces an object
		/// of another type.
		/// </summary>
		public new BEMgr Clone ()
		{
			return (BEMgr)base.Clone();
		}
		#endregion

	}
}
