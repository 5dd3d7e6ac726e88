/*
 * Holds one business-group master record and the rules for checking it. String setters trim
 * trailing whitespace and store null as empty, so instance strings are never null. Each field has
 * a public static ValidateX method that runs EntityValidator checks inside
 * BusinessEntityBase.ValidateItemHelper; BEBuGroupCondition reuses these to check search values.
 * Validate runs all of them with throwOnError set to true and collects every failure message for
 * GetInvalidMessage. The entry list is checked by calling each BEBuGroupEntry's own Validate.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces; 

#endregion

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>	
	/// 事業グループ
	/// </summary>
	[Serializable]
	public class BEBuGroup : BusinessEntityBase, IBuMasterLock, IMgrMasterLock, IMasterCodeAndName, IMasterCode, IMasterName, IReferenceMgrId, IMasterKana, IAccIntId, IMasterIntId, IEntityId, ICloneable, IMasterEntity, IMasterExtendedCode, IEntityUpdateTime, IStandardMasterEntity
	{
		#region コンストラクタ

		/// <summary>
		/// The lists are created here so a new instance passes ValidateBuGroupEntryList's null
		/// check with an empty list. XmlSerializer builds objects through this parameterless
		/// constructor, so these [XmlIgnore] lists also come back empty rather than null.
		/// </summary>
		public BEBuGroup() : base()
		{			
			BuGroupEntryList = new List<BEBuGroupEntry>();
			BuLockType = MasterLockType.None;
			ExpandIdList = new List<int>();
		}

		#endregion

		/// <summary>
		/// Every non-empty valid code starts with this character, because CodePattern begins with a
		/// literal asterisk.
		/// </summary>
		public const string CodePrefix = "*";
        /// <summary>
        /// A literal asterisk, then one or more digits, ASCII letters, half-width katakana from ｡
        /// to ﾟ, or spaces. CheckCode requires the match to cover the whole string, so "*A 01"
        /// passes while "A01" (no asterisk) and "*A01-" (hyphen) fail.
        /// </summary>
        private const string CodePattern = "\\*[0-9a-zA-Z｡-ﾟ ]+";

		/// <summary>
		/// These captions are static readonly because they are built from TermTool terms at type
		/// initialization; they name the field in validation messages.
		/// </summary>
		public static readonly string BuGroupEntryListCaption = string.Format("{0}リスト", TermTool.事業グループ);

        public static readonly String MasterName = TermTool.事業グループ;
        
        public const string ExceptionMasterName = "事業グループ";

        public const string PhysicalTableName = "BuGroup";
		
		public static readonly string IdCaption = string.Format("{0}ID", TermTool.事業グループ);

		public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

		public static readonly string CodeCaption = TermTool.事業グループコード;

        public static readonly string ExtendedCodeCaption = "拡張" + TermTool.事業グループコード;

		/// <summary>
		/// Limit given to EntityValidator.CheckLength for Code, applied to the whole string
		/// including the leading asterisk.
		/// </summary>
		public const int CodeLength = 7;

		/// <summary>
		/// ExtendedCode goes through the same CheckCode pattern, so a non-empty value also needs
		/// the leading asterisk.
		/// </summary>
		public const int ExtendedCodeLength = 20;

		public const string KanaCaption = "ｶﾅ索引";

		public const int KanaLength = 5;

        public static readonly string NameCaption = TermTool.事業グループ名;

		public const int NameLength = 40;

        public static readonly string OrgIdCaption = "更新元" + TermTool.事業グループ + "ID";
   
		public const string UpdateTimeCaption = "更新日付時間";

		private int m_Id;

		private int m_MgrId;

		private string m_Code = string.Empty;

		private string m_ExtendedCode = string.Empty;

		private string m_Kana = string.Empty;

		private string m_Name = string.Empty;

		private int m_OrgId;

		private DateTime m_UpdateTime;

		/// <summary>
		/// 事業グループID
		/// </summary>
		[ToStringParameter]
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

		/// <summary>
		/// 会計区分ID
		/// </summary>
		[ToStringParameter]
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

		/// <summary>
		/// 事業グループコード
		/// </summary>       
        [ToStringParameter]
		public string Code
		{
			get
			{
				return this.m_Code;
			}
			set
			{
				// A value such as "*A01  " is stored as "*A01", and null becomes empty. Leading
				// spaces are kept and are later rejected by CheckCode.
				this.m_Code = value != null ? value.TrimEnd() : string.Empty;
			}
		}
        
        /// <summary>
        /// The id is compared against 0 by EntityValidator.CheckGreater, and tag is passed through.
        /// ValidateItemHelper decides from throwOnError whether a failure throws or only yields
        /// false.
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }
        /// <summary>
        /// 事業グループコードの妥当性をチェックします。
        /// </summary>
        /// <param name="code">事業グループコード。</param>
        /// <param name="throwOnError"><see langword="false"/>の場合エラーがあっても例外を投げない。</param>
        /// <param name="tag">解析機能が有効な場合、問題なければ<paramref name="tag"/>に例外制御の情報を付加する。</param>
        /// <returns>妥当性。</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            // The checks stop at the first one that throws. The null check must come before
            // CheckCode, which reads target.Length.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                CheckCode(code, CodeCaption, tag);
            });
        }
        /// <summary>
        /// 拡張事業グループコードの妥当性をチェックします。
        /// </summary>
        /// <param name="extendedCode">拡張事業グループコード。</param>
        /// <param name="throwOnError"><see langword="false"/>の場合エラーがあっても例外を投げない。</param>
        /// <param name="tag">解析機能が有効な場合、問題なければ<paramref name="tag"/>に例外制御の情報を付加する。</param>
        /// <returns>妥当性。</returns>
        public static bool ValidateExtendedCode(string extendedCode, bool throwOnError, object tag)
        {
            // Unlike ValidateCode there is no CheckEmpty here. An empty value also passes
            // CheckCode, because the failed Match has Length 0, which equals the empty target's
            // length.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(extendedCode, ExtendedCodeCaption, tag);// ブランク許可
                EntityValidator.CheckHarfCharacters(extendedCode, ExtendedCodeCaption, tag);
                EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, ExtendedCodeCaption, tag);
                CheckCode(extendedCode, ExtendedCodeCaption, tag);
            });
        }

		/// <summary>
		/// ｶﾅ索引
		/// </summary>
		public string Kana
		{
			get
			{
				return this.m_Kana;
			}
			set
			{
				this.m_Kana = value != null ? value.TrimEnd() : string.Empty;
			}
        }
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // There is no CheckEmpty call, so unlike Name the kana index may be blank.
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

		/// <summary>
		/// 事業グループ名
		/// </summary>
		[ToStringParameter]
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value != null ? value.TrimEnd() : string.Empty;
			}
		}
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // CheckLength runs before CheckEmpty here, so an over-long name reports the length
                // message. The limit applies to the trimmed value that the setter stores.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get
			{
				return this.m_UpdateTime;
			}
			set
			{
				this.m_UpdateTime = value;
			}
		}

		/// <summary>
		/// 事業グループリスト
		/// </summary>
		[XmlIgnore]
		public List<BEBuGroupEntry> BuGroupEntryList
		{
			get;
			set;
		}

		/// <summary>
		/// 展開IDリスト
		/// </summary>
		[XmlIgnore]
		public List<int> ExpandIdList
		{
			// Neither this list nor the one above is written to XML, and Validate never reads this
			// one.
			get;
			set;
		}
        
        /// <summary>
        /// An empty list passes. For each element the null check runs first, then the entry's own
        /// Validate. The first invalid entry throws with its zero-based index, so a failing third
        /// entry gives "index 2". Later entries are not examined, and the entry's own detail text
        /// is not included in the message.
        /// </summary>
        public static bool ValidateBuGroupEntryList(List<BEBuGroupEntry> buGroupEntryList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(buGroupEntryList, BuGroupEntryListCaption, tag);
                for (int i = 0; i < buGroupEntryList.Count; i++)
                {
                    BEBuGroupEntry buGroupEntry = buGroupEntryList[i];
                    EntityValidator.CheckNull(buGroupEntry, BEBuGroupEntry.MasterName, tag);
                    if (!buGroupEntry.Validate())
                    {
                        throw new TormetoBEException(string.Format("index {0} 番目の{1}内容が不正です。", i, TermTool.事業グループ));
                    }
                }
            });
        }

    /// <summary>
		/// 更新元事業グループID
		/// </summary>
		[ToStringParameter]
        [XmlIgnore]
        public int OrgId
		{
			get
			{
				return m_OrgId;
			}
			set
			{
				m_OrgId = value;
			}
		}

        public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
            });
        }


		private string m_InvalidMessage = string.Empty;
        
        /// <summary>
        /// Each field is checked in its own try block so that one failure does not hide the next.
        /// Each field's value is passed as its tag. Only TormetoBEException is caught, and each
        /// message adds one line.
        /// </summary>
        public bool Validate()
        {
            StringBuilder errorBuilder = new StringBuilder();

            // The message is cleared first, so text from an earlier failing run is not returned
            // once the entity is corrected.
            m_InvalidMessage = string.Empty;

            // IDの検証
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                errorBuilder.AppendLine(ex.Message);
            }

            // 会計区分IDの検証
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                errorBuilder.AppendLine(ex.Message);
            }

            // コードの検証
            try
			{
				ValidateCode(this.m_Code, true, this.m_Code);
			}
			catch (TormetoBEException ex)
			{
				errorBuilder.AppendLine(ex.Message);
			}

            // 拡張コードの検証
            try
            {
                ValidateExtendedCode(this.ExtendedCode, true, this.ExtendedCode);
            }
            catch (TormetoBEException ex)
            {
                errorBuilder.AppendLine(ex.Message);
            }

			// カナの検証
			try
			{
				ValidateKana(this.m_Kana, true, this.m_Kana);
			}
			catch (TormetoBEException ex)
			{
				errorBuilder.AppendLine(ex.Message);
			}

			// 名称の検証
			try
			{
				ValidateName(this.m_Name, true, this.m_Name);
			}
			catch (TormetoBEException ex)
			{
				errorBuilder.AppendLine(ex.Message);
			}

            // 事業グループリストの検証
            try
            {
                ValidateBuGroupEntryList(this.BuGroupEntryList, true, this.BuGroupEntryList);
            }
            catch (TormetoBEException ex)
            {
                errorBuilder.AppendLine(ex.Message);
            }

            // 更新元事業グループIDの検証
            try
			{
				ValidateOrgId(this.m_OrgId, true, this.m_OrgId);
			}
			catch (TormetoBEException ex)
			{
				errorBuilder.AppendLine(ex.Message);
			}

			// For example, if Id and Name both fail, the stored message has two lines and the
			// result is false. An empty ExtendedCode adds nothing.
			if (errorBuilder.Length > 0)
			{
				this.m_InvalidMessage = errorBuilder.ToString();
				return false;
			}	
			return true;
		}

		/// <summary>
		/// 会計区分のロック状態
		/// </summary>
		public MasterLockType MgrLockType
		{
			get;
			set;
		}

		/// <summary>
		/// 事業のロック状態
		/// </summary>
		public MasterLockType BuLockType
		{
			get;
			set;
		}

		/// <summary>
		/// ExtendedCode is normalised like Code, and the empty string that null becomes is accepted
		/// by ValidateExtendedCode.
		/// </summary>
		[ToStringParameter]
		public string ExtendedCode
		{
			get
			{
				return this.m_ExtendedCode;
			}
			set
			{
				this.m_ExtendedCode = value != null ? value.TrimEnd() : string.Empty;
			}
		}

		/// <summary>
		/// 検証で見つかった不正内容のメッセージを取得
		/// </summary>
		/// <returns>不正内容のメッセージ。</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// Clone用
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEBuGroup obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 複製の作成
		/// </summary>
		/// <returns></returns>
		public new BEBuGroup Clone()
		{
			// The copy itself comes from BusinessEntityBase; this only casts the result so callers
			// get a BEBuGroup.
			return (BEBuGroup)base.Clone();
		}

		/// <summary>
		/// 表示用のエンティティー文字列
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// With Code "*A01" and Name "Sales", the result is the TermTool.事業グループ text
				// followed by " [*A01 Sales]".
				StringBuilder sb = new StringBuilder();
				sb.Append(string.Format("{0} [", TermTool.事業グループ));
				sb.Append(this.Code);
				sb.Append(" ");
				sb.Append(this.Name);
				sb.Append("]");
				return sb.ToString();
			}
		}

		#region 内部メソッド

		/// <summary>
		/// コードの文字列の妥当性をチェック
		/// </summary>
		/// <param name="target">対象文字列(Code。ExtendedCode)</param>
		/// <param name="itemName">項目名称</param>
		/// <param name="tag">解析機能が有効な場合、問題なければ<paramref name="tag"/>に例外制御の情報を付加する。</param>
		private static void CheckCode(string target, string itemName, object tag)
		{
            Regex r = new Regex(CodePattern);

            // Match returns the first match anywhere, so comparing its length with the target's
            // length forces the pattern to cover every character. Trailing spaces fit the pattern
            // and are rejected separately, which leaves spaces allowed only between characters. An
            // empty target passes.
            if (r.Match(target).Length != target.Length || target.StartsWith(@" ") || target.EndsWith(@" "))
			{
				string s;

                // A missing item name becomes a generic phrase in the message, but the raw
                // itemName is still what the exception receives.
                if (string.IsNullOrEmpty(itemName))
                {
                    s = "この項目";
                }
                else
                {
                    s = itemName;
                }

				throw new TormetoBEStringRegexException(itemName, string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", s), tag, CodePattern);
			}
		}

		#endregion

	}
}
