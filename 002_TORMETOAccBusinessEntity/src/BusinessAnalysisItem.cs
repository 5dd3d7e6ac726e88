/*
 * Defines three related entities: a management-analysis calculation item with code, name, kana
 * index, institution and a list of entries; a search condition for such items; and the entry type
 * held in each item's list. Every entity pairs per-field static checks built on ValidateItemHelper
 * with an instance Validate that runs them one by one and gathers each failure into a message that
 * GetInvalidMessage returns. The item's Validate also runs each entry's own Validate through its
 * list check, and the entry's Validate adds rules tying which ID, code or number may be set to its
 * DataType.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlTypes;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
	#region BEBusinessAnalysisItem 経営分析計算項目クラス

	/// <summary>
	/// <br>クラス名　　   ：BEBusinessAnalysisItem</br>
	/// <br>ビジネスエンティティ：経営分析計算項目クラス</br>
	/// </summary>
	/// <seealso cref="BEBusinessAnalysisTotalItem"></seealso>
	/// <seealso cref="BEBusinessAnalysisItemEntry"></seealso>
	/// <seealso cref="BEBusinessAnalysisItemCondition"></seealso>
	[Serializable]
	public class BEBusinessAnalysisItem : BusinessEntityBase, IMasterCodeAndName, IKmkMasterLock, ICloneable
	{
		#region 定数

		/// <summary>経営分析計算項目要素コレクションキャプション</summary>
		public const string BusinessAnalysisItemEntryListCaption = "経営分析計算項目要素";

		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "BusinessAnalysisItem";

		/// <summary>マスタ名</summary>
		public const string MasterName = "経営分析計算項目";

		/// <summary>ID　キャプション</summary>
		public const string IdCaption = "ID";

		/// <summary>施設　キャプション</summary>
		public const string InstitutionCaption = "施設";

		/// <summary>計算項目コード　キャプション</summary>
		public const string CodeCaption = "計算項目コード";

		/// <summary>計算項目コード　文字列長</summary>
		public const int CodeLength = 3;

		/// <summary>名称　キャプション</summary>
		public const string NameCaption = "名称";

		/// <summary>名称　文字列長</summary>
		public const int NameLength = 28;

		/// <summary>ｶﾅ索引　キャプション</summary>
		public const string KanaCaption = "ｶﾅ索引";

		/// <summary>ｶﾅ索引　文字列長</summary>
		public const int KanaLength = 5;

		/// <summary>更新日付時間　キャプション</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		#endregion

		#region フィールド

		/// <summary>経営分析計算項目要素コレクション</summary>
		private List<BEBusinessAnalysisItemEntry> m_BusinessAnalysisItemEntryList = new List<BEBusinessAnalysisItemEntry>();

		/// <summary>ID</summary>
		private int m_Id;

		/// <summary>施設</summary>
		private InstitutionType m_Institution = InstitutionType.OldPersonsHome;

		/// <summary>計算項目コード</summary>
		private string m_Code = string.Empty;

		/// <summary>名称</summary>
		private string m_Name = string.Empty;

		/// <summary>ｶﾅ索引</summary>
		private string m_Kana = string.Empty;

		/// <summary>更新日付時間</summary>
		private DateTime m_UpdateTime;

		/// <summary>無効の原因となったメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region プロパティ

		/// <summary>経営分析計算項目要素コレクションプロパティ</summary>
		public List<BEBusinessAnalysisItemEntry> BusinessAnalysisItemEntryList
		{
			// Returns the stored list reference; the field starts as an empty list, but the setter
			// stores whatever it is given, null included.
			get { return this.m_BusinessAnalysisItemEntryList; }
			set { this.m_BusinessAnalysisItemEntryList = value; }
		}

		/// <summary>区分プロパティ</summary>
		public MasterLockType KmkLockType { get; set; }

		/// <summary>ID プロパティ</summary>
		[ToStringParameter]
		public int Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}

		/// <summary>施設 プロパティ</summary>
		public InstitutionType Institution
		{
			// The backing field starts at OldPersonsHome rather than None, so a new item already
			// passes ValidateInstitution's rule against None.
			get { return this.m_Institution; }
			set { this.m_Institution = value; }
		}

		/// <summary>計算項目コード プロパティ</summary>
		[ToStringParameter]
		public string Code
		{
			get { return this.m_Code; }
			// Null becomes empty and trailing whitespace is cut, so ValidateCode's length and
			// pattern checks see the trimmed value.
			set { this.m_Code = (null == value) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>名称プロパティ</summary>
		[ToStringParameter]
		public string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = (null == value) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>ｶﾅ索引 プロパティ</summary>
		public string Kana
		{
			get { return this.m_Kana; }
			// Same trimming as Code; the trimmed kana is what ValidateKana measures against
			// KanaLength 5.
			set { this.m_Kana = (null == value) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>更新日付時間 プロパティ</summary>
		public DateTime UpdateTime
		{
			get { return this.m_UpdateTime; }
			// Plain value with no initializer, so it holds default(DateTime) until assigned;
			// ValidateUpdateTime adds no range on it.
			set { this.m_UpdateTime = value; }
		}
		#endregion

		#region コンストラクタ
		#endregion

		#region メソッド

		/// <summary>IDチェック</summary>
		/// <param name="id">ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// The Id is compared against the bound 0 by CheckGreater; an item whose Id was never
			// set still holds 0 from its field default.
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull(id, IdCaption, tag);
						EntityValidator.CheckGreater(id, 0, IdCaption, tag);
					});
		}

		/// <summary>施設チェック</summary>
		/// <param name="institution">施設</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateInstitution( InstitutionType institution, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( institution, InstitutionCaption, tag );
						EntityValidator.CheckEnum( institution, typeof( InstitutionType ), InstitutionCaption, tag );
						// None is tested by name after the generic enum check and gets its own
						// TormetoBEEnumException message, so a value that is a declared member of
						// InstitutionType can still fail here.
						if ( institution == InstitutionType.None )
						{
							throw new TormetoBEEnumException( InstitutionCaption, string.Format( "{0}にInstitutionType.None(指定なし)を設定することはできません。", InstitutionCaption ), tag );
						}
					} );
		}

		/// <summary>計算項目コードチェック</summary>
		/// <param name="code">計算項目コード</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateCode( string code, bool throwOnError, object tag )
		{
			// Here the length check comes before the empty check, in a different order from the
			// aggregate item's code check; the lambda's checks run in the order written.
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( code, CodeCaption, tag );
						EntityValidator.CheckLength( code, CodeLength, CodeCaption, tag );
						EntityValidator.CheckEmpty( code, CodeCaption, tag );
						EntityValidator.CheckHarfCharacters( code, CodeCaption, tag );
						// As in the aggregate item, the repeat count follows the code's own
						// length: "001" yields "[0-9a-zA-Z]{3}", with the upper limit of 3 left to
						// CheckLength.
						EntityValidator.CheckStringByRegex( code, "[0-9a-zA-Z]{" + code.Length.ToString() + "}", CodeCaption, tag );
					} );
		}

		/// <summary>名称チェック</summary>
		/// <param name="name">名称</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateName( string name, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// Unlike the aggregate item's name check, this one also runs CheckEmpty,
						// and the limit is NameLength 28.
						EntityValidator.CheckNull( name, NameCaption, tag );
						EntityValidator.CheckLength( name, NameLength, NameCaption, tag );
						EntityValidator.CheckEmpty( name, NameCaption, tag );
					} );
		}

		/// <summary>ｶﾅ索引チェック</summary>
		/// <param name="kana">ｶﾅ索引</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateKana( string kana, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( kana, KanaCaption, tag );
						EntityValidator.CheckLength( kana, KanaLength, KanaCaption, tag );
						// Kana gets no empty check, so an unset kana, which the setter keeps as
						// empty, goes only through the length and half-width character checks.
						EntityValidator.CheckHarfCharacters( kana, KanaCaption, tag );
					} );
		}

		/// <summary>経営分析計算項目要素コレクションチェック</summary>
		/// <param name="businessAnalysisItemEntryList">経営分析計算項目要素コレクション</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateBusinessAnalysisItemEntryList( List<BEBusinessAnalysisItemEntry> businessAnalysisItemEntryList, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( businessAnalysisItemEntryList, BusinessAnalysisItemEntryListCaption, tag );
						// Entries are walked in index order and the lambda throws at the first
						// entry whose own Validate fails, so later entries are not examined in
						// that run.
						for ( int i = 0; i < businessAnalysisItemEntryList.Count; i++ )
						{
							BEBusinessAnalysisItemEntry item = businessAnalysisItemEntryList[i];
							// Each element is null-checked under the list caption before its
							// Validate is called on it.
							EntityValidator.CheckNull( item, BusinessAnalysisItemEntryListCaption, tag );
							if ( item.Validate() == false )
							{
								// With entries 0 and 1 valid and entry 2 invalid, the message
								// names index '2' followed by the lines that entry's Validate
								// collected, so the item's message carries the whole entry text.
								throw new TormetoBEException( $"指定した {BusinessAnalysisItemEntryListCaption}リスト のインデックス '{i}' の内容に誤りがあります。" + Environment.NewLine + item.GetInvalidMessage() );
							}
						}
					} );
		}

		/// <summary>更新日付時間チェック</summary>
		/// <param name="updateTime">更新日付時間</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// UpdateTime gets only the null check here, with no lower or upper bound.
						EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
					});
		}

		/// <summary>有効性チェック</summary>
		/// <returns>有効性</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			this.m_InvalidMessage = string.Empty;

			// Each check runs in its own try block, so one failure does not hide the others. Every
			// failing field adds one line to the collected message. Only TormetoBEException is
			// caught here; any other exception leaves Validate.
			try { ValidateId( this.Id, true, this.Id ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			// The institution value itself is the tag; a failure adds one line, either from the
			// generic enum check or from the explicit rule against None.
			try { ValidateInstitution( this.Institution, true, this.Institution ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateCode( this.Code, true, this.Code ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateName( this.Name, true, this.Name ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateKana( this.Kana, true, this.Kana ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			// The list is passed as its own tag, and a failing entry adds both its index line and
			// the entry's own lines to this item's message.
			try { ValidateBusinessAnalysisItemEntryList( this.BusinessAnalysisItemEntryList, true, this.BusinessAnalysisItemEntryList ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateUpdateTime( this.UpdateTime, true, this.UpdateTime); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			// Any appended line marks the item invalid; the text keeps one block per failing check
			// in the order Id, institution, code, name, kana, entry list, update time.
			if ( 0 < message.Length )
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 無効の原因となったメッセージを取得します。
		/// </summary>
		/// <returns>無効の原因となったメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Holds the text from the latest Validate call; it is empty before any call and after
			// a call that passed.
			return this.m_InvalidMessage;
		}

		/// <summary>オブジェクトの内容を別の オブジェクトにコピーする</summary>
		/// <param name="to">コピーされたデータを受けるオブジェクト</param>
		public void CopyTo(BEBusinessAnalysisItem to)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(to);
		}

		/// <summary>自分自身のコピーを新しく生成します。</summary>
		public new BEBusinessAnalysisItem Clone()
		{
			// Hides the base Clone with new so callers receive BEBusinessAnalysisItem without
			// writing their own cast.
			return (BEBusinessAnalysisItem)base.Clone();
		}
		#endregion

		#region 表示用エンティティ
		/// <summary>
		/// 表示用エンティティ
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				var sb = new StringBuilder();
				sb.Append("経営分析計算項目[");
				// The institution is rendered through Tool.GetEnumFieldText rather than its enum
				// name, then Code and Name follow, each after one space, before the closing
				// bracket.
				sb.Append(Tool.GetEnumFieldText(this.Institution));
				sb.Append(" ");
				sb.Append(this.Code);
				sb.Append(" ");
				sb.Append(this.Name);
				sb.Append("]");
				return sb.ToString();
			}
		}
		#endregion

		#region スタティックメンバ
		/// <summary>
		/// A single static instance is shared by every user in the assembly, so any change to its
		/// properties is seen through this field everywhere.
		/// </summary>
		internal static BEBusinessAnalysisItem Empty = new BEBusinessAnalysisItem();
		#endregion
	}
	#endregion  // BEBusinessAnalysisItem 経営分析計算項目クラス

	#region BEBusinessAnalysisItemCondition 経営分析計算項目検索条件クラス

	/// <summary>
	/// <br>クラス名　　   ：BEBusinessAnalysisItemCondition</br>
	/// <br>ビジネスエンティティ：経営分析計算項目検索条件クラス</br>
	/// </summary>
	/// <seealso cref="BEBusinessAnalysisItem"></seealso>
	[Serializable]
	public class BEBusinessAnalysisItemCondition : BusinessEntityBase
	{
		#region 並び順区分
		/// <summary>経営分析計算項目の並び順区分</summary>
		public enum OrderByType : int
		{
			/// <summary>指定なし</summary>
			None = 0,
			/// <summary>施設、計算項目コード</summary>
			InstitutionCode = 1,
			/// <summary>
			/// Default is an alias with the same value 1 as InstitutionCode, which is also the
			/// initial value of the m_OrderBy field.
			/// </summary>
			Default = InstitutionCode,
		}
		#endregion

		#region フィールド

		/// <summary>施設</summary>
		private InstitutionType m_Institution;

		/// <summary>施設検索条件区分</summary>
		private WhereQueryOperator m_InstitutionOperator;

		/// <summary>並び順</summary>
		private OrderByType m_OrderBy = OrderByType.InstitutionCode;

		/// <summary>施設コレクション</summary>
		private List<InstitutionType> m_InstitutionCollection = new List<InstitutionType>();

		/// <summary>並び方向</summary>
		private bool m_OrderByDirection = true;

		/// <summary>無効の原因となったメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region プロパティ

		/// <summary>施設 プロパティ</summary>
		public InstitutionType Institution
		{
			get { return this.m_Institution; }
			set
			{
				this.m_Institution = value;
				// Equal is chosen only while no operator is set yet; setting Institution and then
				// InstitutionCollection leaves Equal, while the reverse order leaves Include.
				if ( this.m_InstitutionOperator == WhereQueryOperator.None ) this.m_InstitutionOperator = WhereQueryOperator.Equal;
			}
		}

		/// <summary>施設コレクション プロパティ</summary>
		public List<InstitutionType> InstitutionCollection
		{
			get { return this.m_InstitutionCollection; }
			set
			{
				this.m_InstitutionCollection = value;
				// Include is chosen only while the operator is still None, so neither setter
				// overwrites an InstitutionOperator that was set to a value other than None.
				if ( this.m_InstitutionOperator == WhereQueryOperator.None ) this.m_InstitutionOperator = WhereQueryOperator.Include;
			}
		}

		/// <summary>施設検索条件区分 プロパティ</summary>
		public WhereQueryOperator InstitutionOperator
		{
			get { return this.m_InstitutionOperator; }
			// Setting None here lets the next Institution or InstitutionCollection assignment pick
			// the operator again.
			set { this.m_InstitutionOperator = value; }
		}

		/// <summary>並び順 プロパティ</summary>
		public OrderByType OrderBy
		{
			get { return this.m_OrderBy; }
			set { this.m_OrderBy = value; }
		}

		/// <summary>並び方向 プロパティ</summary>
		public bool OrderByDirection
		{
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
		}
		#endregion

		#region コンストラクタ
		#endregion

		#region メソッド

		/// <summary>有効性チェック</summary>
		/// <returns>有効性</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			this.m_InvalidMessage = string.Empty;

			if ( 0 < message.Length )
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 無効の原因となったメッセージを取得します。
		/// </summary>
		/// <returns>無効の原因となったメッセージ</returns>
		public string GetInvalidMessage()
		{
			return this.m_InvalidMessage;
		}

		/// <summary>オブジェクトの内容を別の オブジェクトにコピーする</summary>
		/// <param name="to">コピーされたデータを受けるオブジェクト</param>
		public void CopyTo(BEBusinessAnalysisItemCondition to)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(to);
		}

		/// <summary>自分自身のコピーを新しく生成します。</summary>
		public new BEBusinessAnalysisItemCondition Clone()
		{
			// Hides the base Clone with new so callers get the condition type directly.
			return (BEBusinessAnalysisItemCondition)base.Clone();
		}
		#endregion
	}
	#endregion // BEBusinessAnalysisItemCondition 経営分析計算項目検索条件クラス

	#region BEBusinessAnalysisItemEntry 経営分析計算項目要素クラス

	/// <summary>
	/// <br>クラス名　　   ：BEBusinessAnalysisItemEntry</br>
	/// <br>ビジネスエンティティ：経営分析計算項目要素クラス</br>
	/// </summary>
	/// <seealso cref="BEBusinessAnalysisTotalItem"></seealso>
	/// <seealso cref="BEBusinessAnalysisItem"></seealso>
	/// <seealso cref="BEBusinessAnalysisItemCondition"></seealso>
	[Serializable]
	public class BEBusinessAnalysisItemEntry : BusinessEntityBase, ICloneable
	{
		#region 定数

		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "BusinessAnalysisItemEntry";

		/// <summary>マスタ名</summary>
		public const string MasterName = "経営分析計算項目要素";

		/// <summary>経営分析計算項目ID キャプション</summary>
		public const string BusinessAnalysisItemIdCaption = "経営分析計算項目ID";

		/// <summary>行番号 キャプション</summary>
		public const string LineNumberCaption = "行番号";

		/// <summary>データタイプ キャプション</summary>
		public const string DataTypeCaption = "データタイプ";

		/// <summary>主科目ID キャプション</summary>
		public const string KmkIdCaption = "主科目ID";

		/// <summary>中科目ID キャプション</summary>
		public const string CyuIdCaption = "中科目ID";

		/// <summary>小科目ID キャプション</summary>
		public const string ShoIdCaption = "小科目ID";

		/// <summary>経営分析計算項目ID キャプション</summary>
		public const string ItemIdCaption = "経営分析計算項目ID";

		/// <summary>集計項目コード キャプション</summary>
		public const string CalculationCodeCaption = "集計項目コード";

		/// <summary>集計項目コード 文字列長</summary>
		public const int CalculationCodeLength = 4;

		/// <summary>数値 キャプション</summary>
		public const string NumericCaption = "数値";

		/// <summary>符号 キャプション</summary>
		public const string MarkTypeCaption = "符号";
		#endregion

		#region フィールド

		/// <summary>経営分析計算項目ID</summary>
		private int m_BusinessAnalysisItemId;

		/// <summary>行番号</summary>
		private int m_LineNumber;

		/// <summary>データタイプ</summary>
		private BusinessAnalysisItemEntryDataType m_DataType;

		/// <summary>主科目ID</summary>
		private int m_KmkId;

		/// <summary>中科目ID</summary>
		private int m_CyuId;

		/// <summary>小科目ID</summary>
		private int m_ShoId;

		/// <summary>経営分析計算項目ID</summary>
		private int m_ItemId;

		/// <summary>集計項目コード</summary>
		private string m_CalculationCode = string.Empty;

		/// <summary>数値</summary>
		private decimal m_Numeric;

		/// <summary>符号</summary>
		private MarkType m_MarkType;

		/// <summary>無効の原因となったメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region プロパティ

		/// <summary>経営分析計算項目ID プロパティ</summary>
		[ToStringParameter]
		public int BusinessAnalysisItemId
		{
			get { return this.m_BusinessAnalysisItemId; }
			set { this.m_BusinessAnalysisItemId = value; }
		}

		/// <summary>行番号 プロパティ</summary>
		public int LineNumber
		{
			get { return this.m_LineNumber; }
			set { this.m_LineNumber = value; }
		}

		/// <summary>データタイプ プロパティ</summary>
		[ToStringParameter]
		public BusinessAnalysisItemEntryDataType DataType
		{
			get { return this.m_DataType; }
			set { this.m_DataType = value; }
		}

		/// <summary>主科目ID プロパティ</summary>
		[ToStringParameter]
		public int KmkId
		{
			get { return this.m_KmkId; }
			set { this.m_KmkId = value; }
		}

		/// <summary>中科目ID プロパティ</summary>
		[ToStringParameter]
		public int CyuId
		{
			get { return this.m_CyuId; }
			set { this.m_CyuId = value; }
		}

		/// <summary>小科目ID プロパティ</summary>
		[ToStringParameter]
		public int ShoId
		{
			get { return this.m_ShoId; }
			set { this.m_ShoId = value; }
		}

		/// <summary>経営分析計算項目ID プロパティ</summary>
		[ToStringParameter]
		public int ItemId
		{
			get { return this.m_ItemId; }
			set { this.m_ItemId = value; }
		}

		/// <summary>集計項目コード プロパティ</summary>
		[ToStringParameter]
		public string CalculationCode
		{
			get { return this.m_CalculationCode; }
			// Null is stored as empty, which ValidateCalculationCode accepts and the DataType rule
			// in Validate treats as unset.
			set { this.m_CalculationCode = ( null == value ) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>数値 プロパティ</summary>
		public decimal Numeric
		{
			get { return this.m_Numeric; }
			set { this.m_Numeric = value; }
		}

		/// <summary>符号 プロパティ</summary>
		[ToStringParameter]
		public MarkType MarkType
		{
			get { return this.m_MarkType; }
			set { this.m_MarkType = value; }
		}
		#endregion

		#region コンストラクタ
		#endregion

		#region メソッド

		/// <summary>経営分析計算項目IDチェック</summary>
		/// <param name="businessAnalysisItemId">経営分析計算項目ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateBusinessAnalysisItemId(int businessAnalysisItemId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull(businessAnalysisItemId, BusinessAnalysisItemIdCaption, tag);
						// The parent item ID is compared against the bound 0 by CheckGreater; a
						// new entry still holds 0 until the owning item's ID is assigned to it.
						EntityValidator.CheckGreater(businessAnalysisItemId, 0, BusinessAnalysisItemIdCaption, tag);
					});
		}

		/// <summary>行番号チェック</summary>
		/// <param name="lineNumber">行番号</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateLineNumber( int lineNumber, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( lineNumber, LineNumberCaption, tag );
						// LineNumber is checked against the same bound 0, so an entry left at its
						// default fails this check.
						EntityValidator.CheckGreater( lineNumber, 0, LineNumberCaption, tag );
					} );
		}

		/// <summary>データタイプチェック</summary>
		/// <param name="dataType">データタイプ</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateDataType( BusinessAnalysisItemEntryDataType dataType, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( dataType, DataTypeCaption, tag );
						EntityValidator.CheckEnum( dataType, typeof( BusinessAnalysisItemEntryDataType ), DataTypeCaption, tag );
					} );
		}

		/// <summary>主科目IDチェック</summary>
		/// <param name="kmkId">主科目ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// Only the null check runs on KmkId, CyuId and ShoId, so any int passes
						// here; whether a nonzero value is allowed is decided by the DataType
						// rules at the end of Validate.
						EntityValidator.CheckNull(kmkId, KmkIdCaption, tag);
					});
		}

		/// <summary>中科目IDチェック</summary>
		/// <param name="cyuId">中科目ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateCyuId(int cyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull(cyuId, CyuIdCaption, tag);
					});
		}

		/// <summary>小科目IDチェック</summary>
		/// <param name="shoId">小科目ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull(shoId, ShoIdCaption, tag);
					});
		}

		/// <summary>経営分析計算項目IDチェック</summary>
		/// <param name="itemId">経営分析計算項目ID</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateItemId( int itemId, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// Like the three subject IDs, ItemId gets no range check here, and the
						// DataType rules in Validate decide whether a nonzero value is allowed.
						EntityValidator.CheckNull( itemId, BusinessAnalysisItemIdCaption, tag );
					} );
		}

		/// <summary>集計項目コードチェック</summary>
		/// <param name="calculationCode">集計項目コード</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// A null or empty code is accepted before any length or pattern check
						// runs, so only a non-empty code has to fit CalculationCodeLength.
						if ( String.IsNullOrEmpty( calculationCode ) )
						{
							// 空
							return;
						}

						EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
						// The digit count is CalculationCodeLength minus one for the leading T,
						// giving the pattern "T[0-9]{3}"; "T012" has that shape.
						EntityValidator.CheckStringByRegex(calculationCode, @"T[0-9]{" + (CalculationCodeLength - 1).ToString() + "}", CalculationCodeCaption, tag);
					});
		}

		/// <summary>数値チェック</summary>
		/// <param name="numeric">数値</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateNumeric(decimal numeric, bool throwOnError, object tag)
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						// Numeric gets no range check, and zero, negative and fractional values
						// all reach the DataType rule below unchanged.
						EntityValidator.CheckNull(numeric, NumericCaption, tag);
					});
		}

		/// <summary>符号チェック</summary>
		/// <param name="markType">符号</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateMarkType( MarkType markType, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( markType, MarkTypeCaption, tag );
						EntityValidator.CheckEnum( markType, typeof( MarkType ), MarkTypeCaption, tag );
					} );
		}

		/// <summary>有効性チェック</summary>
		/// <returns>有効性</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			this.m_InvalidMessage = string.Empty;

			// Field checks come first, each in its own try block so that every failure is
			// collected; the DataType rules further down append more lines to the same builder.
			try { ValidateBusinessAnalysisItemId( this.BusinessAnalysisItemId, true, this.BusinessAnalysisItemId ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateLineNumber( this.LineNumber, true, this.LineNumber ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateDataType( this.DataType, true, this.DataType ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateKmkId(this.KmkId, true, this.KmkId); }
			catch (TormetoBEException ex) { message.AppendLine(ex.Message); }

			try { ValidateCyuId(this.CyuId, true, this.CyuId); }
			catch (TormetoBEException ex) { message.AppendLine(ex.Message); }

			try { ValidateShoId(this.ShoId, true, this.ShoId); }
			catch (TormetoBEException ex) { message.AppendLine(ex.Message); }

			try { ValidateItemId( this.ItemId, true, this.ItemId ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateCalculationCode( this.CalculationCode, true, this.CalculationCode ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateNumeric(this.Numeric, true, this.Numeric); }
			catch (TormetoBEException ex) { message.AppendLine(ex.Message); }

			try { ValidateMarkType(this.MarkType, true, this.MarkType); }
			catch (TormetoBEException ex) { message.AppendLine(ex.Message); }

			// Each block below refuses values that belong to another DataType: unless the type is
			// Kmk, KmkId, CyuId and ShoId must be 0. An entry with DataType Numeric, Numeric 5 and
			// KmkId 12 passes every field check but gets one line here for KmkId.
			if ( DataType != BusinessAnalysisItemEntryDataType.Kmk )
			{
				if ( KmkId != 0 ) message.AppendLine( string.Format( "{0}が{1}以外の時に{2}に0以外の値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText(BusinessAnalysisItemEntryDataType.Kmk), KmkIdCaption ) );

				if ( CyuId != 0 ) message.AppendLine( string.Format( "{0}が{1}以外の時に{2}に0以外の値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText( BusinessAnalysisItemEntryDataType.Kmk ), CyuIdCaption ) );
				if ( ShoId != 0 ) message.AppendLine( string.Format( "{0}が{1}以外の時に{2}に0以外の値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText( BusinessAnalysisItemEntryDataType.Kmk ), ShoIdCaption ) );

			}

			// ItemId may be nonzero only when DataType is BusinessAnalysisItem; for any other
			// type, a nonzero value adds one line.
			if ( DataType != BusinessAnalysisItemEntryDataType.BusinessAnalysisItem )
			{
				if ( ItemId != 0 ) message.AppendLine( string.Format( "{0}が{1}以外の時に{2}に0以外の値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText(BusinessAnalysisItemEntryDataType.BusinessAnalysisItem), ItemIdCaption ) );
			}

			// A non-empty CalculationCode is refused unless DataType is Calculation; because the
			// setter turns null into empty, an unset code never triggers this rule.
			if ( DataType != BusinessAnalysisItemEntryDataType.Calculation )
			{
				if ( String.IsNullOrEmpty( CalculationCode ) == false ) message.AppendLine( string.Format( "{0}が{1}以外の時に{2}に値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText( BusinessAnalysisItemEntryDataType.Calculation ), CalculationCodeCaption ) );
			}

			if ( DataType != BusinessAnalysisItemEntryDataType.Numeric)
			{
				// Numeric must stay zero for every other type, and the decimal comparison treats 0
				// and 0.00M as equal, so only a nonzero amount adds a line.
				if (Numeric != 0.00M) message.AppendLine(string.Format("{0}が{1}以外の時に{2}に0以外の値を設定することはできません。", DataTypeCaption, Tool.GetEnumFieldText(BusinessAnalysisItemEntryDataType.Numeric), NumericCaption ) );
			}


			// Field failures and DataType conflicts share one builder, so the stored text lists
			// field problems first and the conflicts after them.
			if ( 0 < message.Length )
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 無効の原因となったメッセージを取得します。
		/// </summary>
		/// <returns>無効の原因となったメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Holds the text from the latest Validate call; the item's list check copies it into
			// its own message when this entry fails.
			return this.m_InvalidMessage;
		}

		/// <summary>オブジェクトの内容を別の オブジェクトにコピーする</summary>
		/// <param name="to">コピーされたデータを受けるオブジェクト</param>
		public void CopyTo(BEBusinessAnalysisItemEntry to)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(to);
		}

		/// <summary>自分自身のコピーを新しく生成します。</summary>
		public new BEBusinessAnalysisItemEntry Clone()
		{
			// Hides the base Clone with new so callers get the entry type without their own cast.
			return (BEBusinessAnalysisItemEntry)base.Clone();
		}
		#endregion

		#region 表示用エンティティ
		/// <summary>
		/// 表示用エンティティ
		/// </summary>
		public string DisplayEntity
		{
			get		
			{
				StringBuilder sb = new StringBuilder();

				return sb.ToString();
			} 
		}
		#endregion
	}
	#endregion // BEBusinessAnalysisItemEntry 経営分析計算項目要素クラス
}
