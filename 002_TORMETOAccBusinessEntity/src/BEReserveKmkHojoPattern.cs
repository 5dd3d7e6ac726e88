/*
 * Holds a named pattern with an ID, area user ID, type, name and update time, plus a list of
 * BEReserveKmkHojoPatternEntry items, and validates both levels. The static Validate* methods wrap
 * EntityValidator checks in delegates for ValidateItemHelper, and ValidateEntryList also calls
 * each entry's own Validate. The instance Validate runs each field check with throwOnError true,
 * catches each TormetoBEException and gathers the messages for GetInvalidMessage, so several
 * failing fields are reported together. UpdateTime takes no part in that validation.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予約科目パターン
	/// </summary>
	[Serializable]
	public class BEReserveKmkHojoPattern
		: BusinessEntityBase, IMasterName, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
	{
		#region メンバ

		/// <summary>
		/// 予約科目のリスト
		/// </summary>
		public const string EntryListCaption = "予約科目内容リスト";
		/// <summary>
		/// 予約科目のリスト
		/// </summary>
		public List<BEReserveKmkHojoPatternEntry> EntryList { get; set; }
		#endregion

		#region 物理的テーブル名

		/// <summary>
		/// 物理的テーブル名
		/// </summary>
		public const string PhysicalTableName = "ReserveKmkHojoPattern";

		#endregion

		#region エンティティ名

		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "予約科目";

		#endregion

		#region ID

		/// <summary>
		/// ID
		/// </summary>
		public const string IdCaption = "ID";

		/// <summary>
		/// ID
		/// </summary>
		private Int32 m_Id;

		#endregion

		#region 集計区分ID

		/// <summary>
		/// 集計区分ユーザーID
		/// </summary>
		public const string AreaUserIdCaption = "ユーザーID";

		/// <summary>
		/// 集計区分ユーザーID
		/// </summary>
		private Int32 m_AreaUserId;

		#endregion

		#region 予約帳票種類

		/// <summary>
		/// 予約帳票種類
		/// </summary>
		public const string TypeCaption = "予約帳票種類";

		/// <summary>
		/// 予約帳票種類
		/// </summary>
		private ReserveKmkHojoType m_Type;

		#endregion
		#region 予約科目名

		/// <summary>
		/// 予約科目名
		/// </summary>
		public const string NameCaption = "予約科目名";

		/// <summary>
		/// 予約科目名
		/// </summary>
		public const int NameLength = 40;

		/// <summary>
		/// 予約科目名
		/// </summary>
		private String m_Name = String.Empty;

		#endregion
		#region 更新日付

		/// <summary>
		/// 更新日付
		/// </summary>
		public const string UpdateTimeCaption = "更新日付";

		/// <summary>
		/// 更新日付
		/// </summary>
		private DateTime m_UpdateTime;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEReserveKmkHojoPattern()
		{
			// The list starts empty rather than null, so for a new pattern the loop in
			// ValidateEntryList runs zero times.
			this.EntryList = new List<BEReserveKmkHojoPatternEntry>();
		}

		#endregion

		#region バリデーションメソッド
		/// <summary>
		/// ID のバリデートを行なう
		/// </summary>
		public static bool ValidateId(Int32 id, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckGreater(id, 0, IdCaption, tag);
				});
		}

		/// <summary>
		/// AreaUserId のバリデートを行なう
		/// </summary>
		public static bool ValidateAreaUserId(Int32 areaUserId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// AreaUserId is compared with 1, whereas Id is compared with 0, so its lower
					// bound is one higher.
					EntityValidator.CheckGreater(areaUserId, 1, AreaUserIdCaption, tag);
				});
		}

		/// <summary>
		/// Type のバリデートを行なう
		/// </summary>
		public static bool ValidateType(ReserveKmkHojoType type, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckEnum(type, typeof(ReserveKmkHojoType), TypeCaption, tag);
				});
		}

		/// <summary>
		/// Name のバリデートを行なう
		/// </summary>
		public static bool ValidateName(string name, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// Checked for null, then against NameLength (40), then for emptiness. The
					// setter already turns null into an empty string and trims trailing
					// whitespace, so a name of only spaces is stored as empty and reaches the
					// empty check that way.
					EntityValidator.CheckNull(name, NameCaption, tag);
					EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
					EntityValidator.CheckEmpty(name, NameCaption, tag);
				});
		}


		/// <summary>
		/// EntryList のバリデートを行なう
		/// </summary>
		public static bool ValidateEntryList(List<BEReserveKmkHojoPatternEntry> entryList, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(entryList, EntryListCaption, tag);
					// Entries are checked in index order and the first one that fails ends the
					// loop, so later entries are not examined.
					for (int i = 0; i < entryList.Count; i++)
					{
						BEReserveKmkHojoPatternEntry entry = entryList[i];
						EntityValidator.CheckNull(entry, "予約科目内容", tag);
						if (!entry.Validate())
						{
							// The message gives only the zero-based position, e.g. the third entry
							// gives index 2; the entry's own invalid message is not included. The
							// throw leaves the delegate the same way a failed EntityValidator
							// check does.
							throw new TormetoBEException("予約科目内容", String.Format("index {0} 番目の予約科目内容が不正です。", i), tag);
						}
					}

				});
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 無効メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// バリデートを行う
		/// </summary>
		/// <returns>バリデートの成否</returns>
		public bool Validate()
		{
			StringBuilder invalidBuilder = new StringBuilder();
			// Reset first so a message from an earlier failed call does not remain after this call
			// succeeds.
			this.m_InvalidMessage = String.Empty;

			// Each check has its own try block so a failure in one field does not skip the others;
			// messages are appended in the order Id, AreaUserId, Type, Name, EntryList.
			try
			{
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				invalidBuilder.AppendLine(ex.Message);
			}
			try
			{
				ValidateAreaUserId(this.AreaUserId, true, this.AreaUserId);
			}
			catch (TormetoBEException ex)
			{
				invalidBuilder.AppendLine(ex.Message);
			}
			try
			{
				ValidateType(this.Type, true, this.Type);
			}
			catch (TormetoBEException ex)
			{
				invalidBuilder.AppendLine(ex.Message);
			}
			try
			{
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException ex)
			{
				invalidBuilder.AppendLine(ex.Message);
			}
			try
			{
				ValidateEntryList(this.EntryList, true, this.EntryList);
			}
			catch (TormetoBEException ex)
			{
				invalidBuilder.AppendLine(ex.Message);
			}
			// Any caught exception adds at least a line break, so a non-empty builder means at
			// least one check failed.
			if (invalidBuilder.Length > 0)
			{
				this.m_InvalidMessage = invalidBuilder.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// ID
		/// </summary>
		[ToStringParameter]
		public Int32 Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}
		/// <summary>
		/// AreaUserId
		/// </summary>
		[ToStringParameter]
		public Int32 AreaUserId
		{
			get { return this.m_AreaUserId; }
			set { this.m_AreaUserId = value; }
		}
		/// <summary>
		/// Type
		/// </summary>
		[ToStringParameter]
		public ReserveKmkHojoType Type
		{
			get { return this.m_Type; }
			set { this.m_Type = value; }
		}
		/// <summary>
		/// Name
		/// </summary>
		[ToStringParameter]
		public String Name
		{
			get { return this.m_Name; }
			// Null is stored as empty and trailing whitespace is trimmed, so DisplayEntity and the
			// checks never see a null name.
			set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary>
		/// UpdateTime
		/// </summary>
		public DateTime UpdateTime
		{
			get { return this.m_UpdateTime; }
			set { this.m_UpdateTime = value; }
		}

		#endregion

		#region IBusinessEntityBase 実装

		/// <summary>
		/// バリデートで無効となった場合のメッセージを取得します。
		/// </summary>
		/// <returns>無効メッセージ</returns>
		public string GetInvalidMessage()
		{
			// Holds the text from the most recent Validate call, or an empty string if that call
			// succeeded or none has run.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// メンバの値を指定した別のオブジェクトにコピーする
		/// </summary>
		/// <param name="obj">BEReserveKmkHojoPatternオブジェクト</param>
		public void CopyTo(BEReserveKmkHojoPattern obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// ディープ コピーとして BEReserveKmkHojoPattern インスタンスを作成して返します
		/// </summary>
		/// <returns>BEReserveKmkHojoPattern インスタンス</returns>
		public new BEReserveKmkHojoPattern Clone()
		{
			// As in the other entities, this Clone hides the base one and casts its result; a call
			// through a BusinessEntityBase reference gets the base method instead.
			return ((BEReserveKmkHojoPattern)base.Clone());
		}

		/// <summary>
		/// エンティティ表示名
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Unlike BEReportKmkInformation, the display text includes this instance's Name: a
				// Name of "A" gives "予約科目 [A]", and an empty Name gives "予約科目 []".
				StringBuilder name = new StringBuilder();
				name.Append("予約科目 [");
				name.Append(Name);
				name.Append("]");
				return name.ToString();
			}
		}

		#endregion
	}
}
