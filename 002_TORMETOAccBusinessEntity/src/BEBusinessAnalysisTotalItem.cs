/*
 * Holds one aggregation item for management analysis: a Code, a Name, a DrCrMode, a GroupCategory
 * and a list of long group-type values. Each checked field has a static check built on the base
 * class's ValidateItemHelper. The instance Validate runs the code, name, DrCrMode and category
 * checks in turn and collects every failure instead of stopping at the first. The collected text
 * is stored in a field that GetInvalidMessage returns, so callers read it only after Validate has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region BEBusinessAnalysisTotalItem 経営分析集計項目クラス

	/// <summary>
	/// <br>クラス名　　   ：BEBusinessAnalysisTotalItem</br>
	/// <br>ビジネスエンティティ：経営分析集計項目クラス</br>
	/// </summary>
	/// <seealso cref="BEBusinessAnalysisItem"></seealso>
	/// <seealso cref="BEBusinessAnalysisItemEntry"></seealso>
	/// <seealso cref="BEBusinessAnalysisItemCondition"></seealso>
	[Serializable]
	public class BEBusinessAnalysisTotalItem : BusinessEntityBase, ICloneable
	{
		#region 定数

		/// <summary>マスタ名</summary>
		public const string MasterName = "経営分析集計項目";

		/// <summary>集計コード キャプション</summary>
		public const string CodeCaption = "集計コード";

		/// <summary>集計コード 文字列長</summary>
		public const int CodeLength = 4;

		/// <summary>名称 キャプション</summary>
		public const string NameCaption = "名称";

		/// <summary>名称 文字列長</summary>
		public const int NameLength = 40;

		/// <summary>貸借区分 キャプション</summary>
		public const string DrCrModeCaption = "貸借区分";

		/// <summary>集計グループの種類 キャプション</summary>
		public const string GroupCategoryCaption = "集計グループの種類";

		/// <summary>集計対象となる科目グループタイプのリスト キャプション</summary>
		public const string GroupTypeListCaption = "集計対象となる科目グループタイプのリスト";
		#endregion

		#region フィールド

		/// <summary>集計コード</summary>
		private string m_Code = string.Empty;

		/// <summary>名称</summary>
		private string m_Name = string.Empty;

		/// <summary>貸借区分</summary>
		private DrCrMode m_DrCrMode;

		/// <summary>集計グループの種類</summary>
		private GroupCategory m_GroupCategory;

		/// <summary>集計対象となる科目グループタイプのリスト</summary>
		private List<long> m_GroupTypeList;

		/// <summary>無効の原因となったメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region プロパティ

		/// <summary>集計コード プロパティ</summary>
		[ToStringParameter]
		public string Code
		{
			get { return this.m_Code; }
			// Null becomes empty and only trailing whitespace is removed, so Code never returns
			// null; " A01  " is stored as " A01", keeping the leading space.
			set { this.m_Code = (null == value) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>名称プロパティ</summary>
		[ToStringParameter]
		public string Name
		{
			get { return this.m_Name; }
			// Same rule as Code: null is stored as empty and trailing whitespace is cut before the
			// value reaches ValidateName's length check against NameLength 40.
			set { this.m_Name = (null == value) ? string.Empty : value.TrimEnd(); }
		}

		/// <summary>貸借区分 プロパティ</summary>
		public DrCrMode DrCrMode
		{
			get { return this.m_DrCrMode; }
			set { this.m_DrCrMode = value; }
		}

		/// <summary>集計グループの種類 プロパティ</summary>
		public GroupCategory GroupCategory
		{
			get { return this.m_GroupCategory; }
			set { this.m_GroupCategory = value; }
		}

		/// <summary>集計対象となる科目グループタイプのリスト プロパティ</summary>
		public List<long> GroupTypeList
		{
			// Returns the stored list reference itself; the backing field has no initializer, so
			// it is null until assigned, and Validate does not check it.
			get { return this.m_GroupTypeList; }
			set { this.m_GroupTypeList = value; }
		}
		#endregion

		#region コンストラクタ
		#endregion

		#region メソッド

		/// <summary>
		/// 無効の原因となったメッセージを取得します。
		/// </summary>
		/// <returns>無効の原因となったメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Holds the text built by the latest Validate call; it is empty before any call and
			// after a call that found no problem.
			return this.m_InvalidMessage;
		}

		/// <summary>オブジェクトの内容を別の オブジェクトにコピーする</summary>
		/// <param name="to">コピーされたデータを受けるオブジェクト</param>
		public void CopyTo(BEBusinessAnalysisTotalItem to)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type to this class.
			base.CopyTo(to);
		}

		/// <summary>自分自身のコピーを新しく生成します。</summary>
		public new BEBusinessAnalysisTotalItem Clone()
		{
			// Hides the base Clone with new so callers get this type without writing their own
			// cast on the result.
			return (BEBusinessAnalysisTotalItem)base.Clone();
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
				// The text is the fixed caption, then Code and Name joined by one space inside
				// brackets; Code "A001" and Name "Sales" end the text with "[A001 Sales]".
				var sb = new StringBuilder();
				sb.Append("経営分析集計項目 [");
				sb.Append(this.Code);
				sb.Append(" ");
				sb.Append(this.Name);
				sb.Append("]");
				return sb.ToString();
			}
		}
		#endregion

		#region 各種チェック
		/// <summary>集計コードチェック</summary>
		/// <param name="code">集計コード</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateCode( string code, bool throwOnError, object tag )
		{
			// The lambda's checks run in the order written, and throwOnError decides through
			// ValidateItemHelper how a failure is reported to the caller.
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( code, CodeCaption, tag );
						EntityValidator.CheckEmpty( code, CodeCaption, tag );
						EntityValidator.CheckHarfCharacters( code, CodeCaption, tag );
						EntityValidator.CheckLength( code, CodeLength, CodeCaption, tag );
						// The pattern's repeat count comes from the code's own length, so "AB12"
						// yields "[0-9a-zA-Z]{4}"; the upper limit itself is left to the
						// CheckLength call before it.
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
						EntityValidator.CheckNull( name, NameCaption, tag );
						EntityValidator.CheckLength( name, NameLength, NameCaption, tag );
					} );
		}

		/// <summary>貸借区分チェック</summary>
		/// <param name="drCrMode">貸借区分</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateDrCrMode( DrCrMode drCrMode, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( drCrMode, DrCrModeCaption, tag );
						EntityValidator.CheckEnum( drCrMode, typeof( DrCrMode ), DrCrModeCaption, tag );
					} );
		}

		/// <summary>集計グループの種類チェック</summary>
		/// <param name="groupCategory">集計グループの種類</param>
		/// <param name="throwOnError">例外スローするかどうか</param>
		/// <param name="tag">エラー発生時の付加情報</param>
		public static bool ValidateGroupCategory( GroupCategory groupCategory, bool throwOnError, object tag )
		{
			return ValidateItemHelper(
					throwOnError,
					() =>
					{
						EntityValidator.CheckNull( groupCategory, GroupCategoryCaption, tag );
						EntityValidator.CheckEnum( groupCategory, typeof( GroupCategory ), GroupCategoryCaption, tag );
					} );
		}

		/// <summary>有効性チェック</summary>
		/// <returns>有効性</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			// Clearing first keeps a message from an earlier failing call from surviving a run
			// that now passes.
			this.m_InvalidMessage = string.Empty;

			// Each check runs in its own try block with throwOnError true, so a failing field adds
			// one line and the next check still runs; the field value is passed as tag.
			try { ValidateCode( this.Code, true, this.Code ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateName( this.Name, true, this.Name ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateDrCrMode( this.DrCrMode, true, this.DrCrMode ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			try { ValidateGroupCategory( this.GroupCategory, true, this.GroupCategory ); }
			catch ( TormetoBEException ex ) { message.AppendLine( ex.Message ); }

			// Any appended line marks the entity invalid, and the stored text keeps one line per
			// failing check in the order code, name, DrCrMode, category.
			if ( 0 < message.Length )
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}
		#endregion
	}
	#endregion // BEBusinessAnalysisTotalItem 経営分析集計項目クラス
}
