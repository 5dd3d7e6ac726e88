/*
 * Groups one financial-statement header with its lists of layout and edit entries as a single
 * unit. The constructor creates an empty header and empty lists, so none of the three parts is
 * null unless a setter replaces it with null. Validate passes each part to
 * EntityValidator.CheckNull through the static validators in throwing mode and collects any
 * messages for GetInvalidMessage. DisplayEntity builds a label from the header's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 決算書パターン用ビジネスエンティティクラス
	/// </summary>
	/// <remarks>
	/// </remarks>
	[Serializable()]
	public class BEFinancialStatementsPattern : BusinessEntityBase
		, IMasterEntity
	{
		#region プロパティ変数定義
		/// <summary> テーブル物理名 </summary>
		public const string PhysicalTableName = "FinancialStatements";

		/// <summary> マスタ名 </summary>
		public const string MasterName = "決算書パターン";

		/// <summary>決算書ヘッダー フィールド論理名</summary>
		public const string HeaderCaption = "決算書ヘッダー";
		
		/// <summary>決算書ヘッダー フィールド</summary>
		private BEFinancialStatementsHeader m_Header;
		
		/// <summary>決算書レイアウト フィールド論理名</summary>
		public const string LayoutCaption = "決算書レイアウト";
		
		/// <summary>決算書レイアウト フィールド</summary>
		private List<BEFinancialStatementsLayout> m_Layout;
		
		/// <summary>決算書編集情報 フィールド論理名</summary>
		public const string EditCaption = "決算書編集情報";
		
		/// <summary>決算書編集情報 フィールド</summary>
		private List<BEFinancialStatementsEdit> m_Edit;

		#endregion

		#region プロパティ値定義
		/// <summary>
		/// ｴﾗｰﾒｯｾｰｼﾞ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion
		#region プロパティ

		public BEFinancialStatementsHeader Header
		{
			set { m_Header = value; }
			get { return m_Header; }
		}
		
		public List<BEFinancialStatementsLayout> Layout
		{
			set { m_Layout = value; }
			get { return m_Layout; }
		}
		
		public List<BEFinancialStatementsEdit> Edit
		{
			set { m_Edit = value; }
			get { return m_Edit; }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEFinancialStatementsPattern()
		{
			// Creating the parts here gives Validate and DisplayEntity non-null parts on a new
			// instance; the setters can still replace them with null.
			m_Header = new BEFinancialStatementsHeader();
			m_Layout = new List<BEFinancialStatementsLayout>();
			m_Edit = new List<BEFinancialStatementsEdit>();
		}

		/// <summary>
		///	ｴﾗｰﾒｯｾｰｼﾞを取得します
		/// </summary>
		/// <returns> エラーメッセージ文章 </returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		/// <summary>
		/// データ検証
		/// </summary>
		public bool Validate()
		{
			//初期化
			var errorMsg = new StringBuilder();

			//--- ｴﾗｰﾒｯｾｰｼﾞ初期化
			m_InvalidMessage = string.Empty;

			#region 決算書ヘッダー検証
			try
			{
				// Each check runs in throwing mode inside its own try, so a failure in one part
				// does not stop the others; with all three parts null the message holds three
				// lines.
				ValidateHeader(this.Header, true, this.Header);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion

			#region 決算書レイアウト検証
			try
			{
				ValidateLayout(this.Layout, true, this.Layout);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion

			#region 決算書編集情報検証
			try
			{
				ValidateEdit(this.Edit, true, this.Edit);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion

			// The stored message is what GetInvalidMessage returns until the next Validate call
			// clears it.
			if (0 < errorMsg.Length)
			{
				//ｴﾗｰﾒｯｾｰｼﾞに保存
				m_InvalidMessage = errorMsg.ToString();
				return false;
			}

			return true;
		}
		#endregion

		#region IClone メンバ
		/// <summary>
		///	ディープコピーを行います
		/// </summary>
		/// <param name="obj">コピー先のオブジェクト</param>
		/// <remarks>
		///		浅いコピーは MemberWizeCopyTo メソッドを御使用ください。
		///		深いコピーは MemberWizeCloneTo メソッドを御使用ください。
		///		日付と時間をその秒単位でコピーを行います。
		/// </remarks>
		public new void CopyTo(BEFinancialStatementsPattern obj)
		{
			// Copying is left entirely to BusinessEntityBase; this overload only narrows the
			// parameter type.
			base.CopyTo(obj);
		}

		/// <summary>
		///	クローンを行います
		/// </summary>
		public new BEFinancialStatementsPattern Clone()
		{
			return (BEFinancialStatementsPattern)base.Clone();
		}
		#endregion
		
		#region IMasterItem メンバ
		/// <summary>
		/// 画面表示/ログ出力用文字列
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				var sb = new StringBuilder();

				sb.Append("決算書パターン ");
				sb.Append("[");
				// The header name sits in brackets, e.g. a header named Annual yields "決算書パターン
				// [Annual]".
				sb.Append(Header.Name);
				sb.Append("]");
				return sb.ToString();
			}
		}

		#endregion

		#region 値検証

		/// <summary>
		/// Header値検証メソッド
		/// </summary>
		/// <param name="header">決算書ヘッダー</param>
		/// <param name="tag">決算書ヘッダーに関わるオブジェクト(エラーメッセージ表示する際に使用します。)</param>
		/// <returns>true:OK/false:不正</returns>
		public static bool ValidateHeader(BEFinancialStatementsHeader header, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Only presence is checked; the header's own field rules in
				// BEFinancialStatementsHeader.Validate are not run from here.
				EntityValidator.CheckNull(header, HeaderCaption, tag);
			});
		}

		/// <summary>
		/// Layout値検証メソッド
		/// </summary>
		/// <param name="layoutList">編集レイアウト情報</param>
		/// <param name="tag">編集レイアウト情報に関わるオブジェクト(エラーメッセージ表示する際に使用します。)</param>
		/// <returns>true:OK/false:不正</returns>
		public static bool ValidateLayout(List<BEFinancialStatementsLayout> layoutList, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Only the list itself is checked; its elements are not validated here, and the
				// same holds for the edit list below.
				EntityValidator.CheckNull(layoutList, LayoutCaption, tag);
			});
		}

		/// <summary>
		/// Edit値検証メソッド
		/// </summary>
		/// <param name="editList">編集情報</param>
		/// <param name="tag">編集情報に関わるオブジェクト(エラーメッセージ表示する際に使用します。)</param>
		/// <returns>true:OK/false:不正</returns>
		public static bool ValidateEdit(List<BEFinancialStatementsEdit> editList, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(editList, EditCaption, tag);
			});
		}
		#endregion
	}
}
