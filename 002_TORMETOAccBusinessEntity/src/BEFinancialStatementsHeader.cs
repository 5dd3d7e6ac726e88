using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 決算書パターンヘッダー用ビジネスエンティティクラス
	/// </summary>
	/// <remarks>
	/// </remarks>
	[Serializable()]
	public class BEFinancialStatementsHeader : BusinessEntityBase
		, IDataPattern
		, IMasterName
	{	
		//--------------------------
		// プロパティ変数定義
		//--------------------------
		#region プロパティ変数定義
		/// <summary> テーブル物理名 </summary>
		public const string PhysicalTableName = "FinancialStatementsHeader";

		/// <summary> マスタ名 </summary>
		public const string MasterName = "決算書ヘッダー";

		/// <summary>決算書ヘッダーID フィールド論理名</summary>
		public const string IdCaption = "決算書ヘッダーID";
		
		/// <summary>決算書ヘッダーID フィールド</summary>
		private Int32 m_Id;
		
		/// <summary>決算書ヘッダー名称 フィールド論理名</summary>
		public const string NameCaption = "決算書ヘッダー名称";

		/// <summary>決算書ヘッダー名称 フィールド長</summary>
		public const int NameLength = 40;
		
		/// <summary>決算書ヘッダー名称 フィールド</summary>
		private String m_Name = string.Empty;
		
		/// <summary>製品種別 フィールド論理名</summary>
		public const string ProductTypeCaption = "製品種別";
		
		/// <summary>製品種別 フィールド</summary>
		private NpcProductType m_ProductType;
		
		/// <summary>財務諸表レイアウトパターン フィールド論理名</summary>
		public const string LayoutPatternCaption = "財務諸表レイアウトパターン";
		
		/// <summary>財務諸表レイアウトパターン フィールド</summary>
		private AccLayoutPatternType m_LayoutPattern;
		
		/// <summary>データパターン フィールド論理名</summary>
		public const string PatternCaption = "データパターン";
		
		/// <summary>データパターン フィールド</summary>
		private Int32 m_Pattern;
		
		/// <summary>データバージョン フィールド論理名</summary>
		public const string VersionCaption = "データバージョン";
		
		/// <summary>データバージョン フィールド</summary>
		private Int32 m_Version;
		
		/// <summary>更新日付時間 フィールド論理名</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		
		/// <summary>更新日付時間 フィールド</summary>
		private DateTime m_UpdateTime;

		#endregion

		#region プロパティ値定義
		/// <summary>
		/// ｴﾗｰﾒｯｾｰｼﾞ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion
		//--------------------------
		#region 値検証インターフェース

		/// <summary>
		/// 決算書ヘッダーID 値検証プロパティ
		/// </summary>
		/// <param name="id">決算書ヘッダーIDフィールド値</param>
		/// <param name="throwOnError">決算書ヘッダーIDの要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">決算書ヘッダーIDに関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateId(Int32 id, Boolean throwOnError, object tag)
		{
			// Each check throws TormetoBEException on failure; ValidateItemHelper either rethrows
			// it or returns false, depending on throwOnError. An Id must be greater than zero, so
			// an unsaved entity with the default 0 fails here.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(id, IdCaption, tag);
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		
		/// <summary>
		/// 決算書ヘッダー名称 値検証プロパティ
		/// </summary>
		/// <param name="name">決算書ヘッダー名称フィールド値</param>
		/// <param name="throwOnError">決算書ヘッダー名称の要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">決算書ヘッダー名称に関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateName(String name, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Null is checked first so that the length and empty checks never see a null name.
				// The Name setter already turns null into an empty string, so values from the
				// property fail only the empty check.
				EntityValidator.CheckNull(name, NameCaption, tag);
				// The limit is NameLength, 40. The setter trims trailing spaces before this runs,
				// so a name of 38 characters plus 5 spaces is stored as 38 and passes.
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				EntityValidator.CheckEmpty(name, NameCaption, tag);
			});
		}
		
		/// <summary>
		/// 製品種別 値検証プロパティ
		/// </summary>
		/// <param name="productType">製品種別フィールド値</param>
		/// <param name="throwOnError">製品種別の要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">製品種別に関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateProductType(NpcProductType productType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The enum check rejects numbers that are not defined members of NpcProductType,
				// for example values cast from an integer column.
				EntityValidator.CheckEnum(productType, typeof(NpcProductType), ProductTypeCaption, tag);
			});
		}
		
		/// <summary>
		/// 財務諸表レイアウトパターン 値検証プロパティ
		/// </summary>
		/// <param name="layoutPattern">財務諸表レイアウトパターンフィールド値</param>
		/// <param name="throwOnError">財務諸表レイアウトパターンの要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">財務諸表レイアウトパターンに関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateLayoutPattern(AccLayoutPatternType layoutPattern, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(layoutPattern, typeof(AccLayoutPatternType), LayoutPatternCaption, tag);
			});
		}
		
		/// <summary>
		/// データパターン 値検証プロパティ
		/// </summary>
		/// <param name="pattern">データパターンフィールド値</param>
		/// <param name="throwOnError">データパターンの要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">データパターンに関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidatePattern(Int32 pattern, Boolean throwOnError, object tag)
		{
			// Pattern and Version follow the same rule as Id. A value of 0, the field default, is
			// invalid, so both must be set before Validate can pass.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(pattern, PatternCaption, tag);
				EntityValidator.CheckGreater(pattern, 0, PatternCaption, tag);
			});
		}
		
		/// <summary>
		/// データバージョン 値検証プロパティ
		/// </summary>
		/// <param name="version">データバージョンフィールド値</param>
		/// <param name="throwOnError">データバージョンの要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">データバージョンに関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateVersion(Int32 version, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(version, VersionCaption, tag);
				EntityValidator.CheckGreater(version, 0, VersionCaption, tag);
			});
		}
		
		/// <summary>
		/// 更新日付時間 値検証プロパティ
		/// </summary>
		/// <param name="updateTime">更新日付時間フィールド値</param>
		/// <param name="throwOnError">更新日付時間の要因となったExceptionクラスをスローするか否か</param>
		/// <param name="tag">更新日付時間に関わるオブジェクト(エラーメッセージ表示する際に使用します)</param>
		/// <returns>true:OK/false:部分不正</returns>
		public static bool ValidateUpdateTime(DateTime updateTime, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// A DateTime cannot be null, so the default DateTime.MinValue also passes this
				// check.
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
		}
		/// <summary>
		/// BEFinancialStatementsHeaderオブジェクトを検証します。
		/// </summary>
		public bool Validate()
		{
			//-- メッセージ文字列の作成
			StringBuilder errorMsg = new StringBuilder();
			//--- ｴﾗｰﾒｯｾｰｼﾞ初期化
			m_InvalidMessage = string.Empty;

			#region ValidateIdフィールド検証
			// Each field gets its own try block so that one failure does not stop the rest. Every
			// failing field adds one line to the message, and a caller sees all problems at once.
			try
			{
				// The field value is passed as the tag, so the message can show the value that was
				// rejected.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			
			#region ValidateNameフィールド検証
			try
			{
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			#region ValidateProductTypeフィールド検証
			try
			{
				ValidateProductType(this.ProductType, true, this.ProductType);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			#region ValidateLayoutPatternフィールド検証
			try
			{
				ValidateLayoutPattern(this.LayoutPattern, true, this.LayoutPattern);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			#region ValidatePatternフィールド検証
			try
			{
				ValidatePattern(this.Pattern, true, this.Pattern);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			#region ValidateVersionフィールド検証
			try
			{
				ValidateVersion(this.Version, true, this.Version);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			#region ValidateUpdateTimeフィールド検証
			try
			{
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException e)
			{
				errorMsg.AppendLine(e.Message);
			}
			#endregion
			
			
			// Any text in the buffer means at least one field failed. The text is kept so that
			// GetInvalidMessage can return it after this returns false.
			if (0 < errorMsg.Length)
			{
				//ｴﾗｰﾒｯｾｰｼﾞに保存
				m_InvalidMessage = errorMsg.ToString();
				return false;
			}

		    return true;
		}
		#endregion
		#region プロパティ

		[ToStringParameterAttribute()]
		public Int32 Id
		{
			set { m_Id = value; }
			get { return m_Id; }
		}
		
		[ToStringParameterAttribute()]
		public String Name
		{
			// Null is stored as an empty string and trailing spaces are removed, so Name is never
			// null. Leading spaces are kept.
			set { m_Name = (value ?? string.Empty).TrimEnd(); }
			get { return m_Name; }
		}
		
		[ToStringParameterAttribute()]
		public NpcProductType ProductType
		{
			set { m_ProductType = value; }
			get { return m_ProductType; }
		}
		
		public AccLayoutPatternType LayoutPattern
		{
			set { m_LayoutPattern = value; }
			get { return m_LayoutPattern; }
		}
		
		public Int32 Pattern
		{
			set { m_Pattern = value; }
			get { return m_Pattern; }
		}
		
		public Int32 Version
		{
			set { m_Version = value; }
			get { return m_Version; }
		}
		
		public DateTime UpdateTime
		{
			set { m_UpdateTime = value; }
			get { return m_UpdateTime; }
		}
		#endregion

		#region メソッド
		/// <summary>
		///	ｴﾗｰﾒｯｾｰｼﾞを取得します
		/// </summary>
		/// <returns> エラーメッセージ文章 </returns>
		public string GetInvalidMessage()
		{
			// Validate clears this at the start of each call. It is empty before the first
			// Validate call and after a passing one.
			return m_InvalidMessage;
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
		public new void CopyTo(BEFinancialStatementsHeader obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		///	クローンを行います
		/// </summary>
		public new BEFinancialStatementsHeader Clone()
		{
			return (BEFinancialStatementsHeader)base.Clone();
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

				// This returns only the fixed master name, with no field values, so every header
				// shows the same text.
				sb.Append(MasterName);

				return sb.ToString();
			}
		}

		#endregion	
	}
}
