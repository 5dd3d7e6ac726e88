/*
 * Holds one row of a financial statements layout as a serializable entity and checks its fields.
 * Each field has a caption constant, a property and a static Validate method, and each of those
 * methods passes its checks as a delegate to ValidateItemHelper together with throwOnError. The
 * instance Validate calls every one of those static methods with throwOnError set to true. It
 * catches TormetoBEException from each in turn and gathers the messages, so one call reports all
 * failing fields. The gathered text is kept in m_InvalidMessage and read back through
 * GetInvalidMessage, so GetInvalidMessage only holds a result after Validate has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{

	/// <summary>
	/// 決算書レイアウトのエンティティクラス
	/// </summary>
    [Serializable]
	public class BEFinancialStatementsLayout : BusinessEntityBase, ILayer
	{

		#region 定数

		/// <summary>
		/// 物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "FinancialStatementsLayout";

		/// <summary>
		/// マスターエンティティの名称
		/// </summary>
		public const string MasterName = "決算書レイアウト";

		/// <summary>
		/// ID項目のキャプション
		/// </summary>
		public const string IdCaption = "ID";

		/// <summary>
		/// 決算書ヘッダーID項目のキャプション
		/// </summary>
		public const string FinancialStatementsHeaderIdCaption = "決算書ヘッダーID";

		/// <summary>
		/// 出力順位項目のキャプション
		/// </summary>
		public const string OrderNumberCaption = "出力順位";

		/// <summary>
		/// 帳票区分項目のキャプション
		/// </summary>
		public const string PaperTypeCaption = "帳票区分";

		/// <summary>
		/// 出力区分項目のキャプション
		/// </summary>
		public const string DisplayItemTypeCaption = "出力区分";

		/// <summary>
		/// 出力開始位置項目のキャプション
		/// </summary>
		public const string IndentCaption = "出力開始位置";

		/// <summary>
		/// 集計階層データ位置項目のキャプション
		/// </summary>
		public const string LayerCaption = "集計階層データ位置";

		/// <summary>
		/// 集計グループの種類項目のキャプション
		/// </summary>
		public const string GroupCategoryCaption = "集計グループの種類";

		/// <summary>
		/// 集計グループ項目のキャプション
		/// </summary>
		public const string GroupTypeCaption = "集計グループ";

		/// <summary>
		/// 集計項目貸借区分項目のキャプション
		/// </summary>
		public const string DrCrModeCaption = "集計項目貸借区分";

		/// <summary>
		/// 集計項目コード項目のキャプション
		/// </summary>
		public const string ItemCodeCaption = "集計項目コード";

		/// <summary>
		/// 集計項目コード項目の最大の大きさ
		/// </summary>
		public const Int32 ItemCodeLength = 5;

		/// <summary>
		/// 集計項目名項目のキャプション
		/// </summary>
		public const string ItemNameCaption = "集計項目名";

		/// <summary>
		/// 集計項目名項目の最大の大きさ
		/// </summary>
		public const Int32 ItemNameLength = 42;

		/// <summary>
		/// 項目名プレフィックスタイプ項目のキャプション
		/// </summary>
		public const string ItemNamePrefixTypeCaption = "項目名プレフィックスタイプ";

		/// <summary>
		/// 項目名サフィックス項目のキャプション
		/// </summary>
		public const string ItemNameSuffixCaption = "項目名サフィックス";

		/// <summary>
		/// 項目名サフィックス項目の最大の大きさ
		/// </summary>
		public const Int32 ItemNameSuffixLength = 8;

		/// <summary>
		/// 集計項目の出力区分項目のキャプション
		/// </summary>
		public const string CalculationOutputTypeCaption = "集計項目の出力区分";

		/// <summary>
		/// データバージョン項目のキャプション
		/// </summary>
		public const string VersionCaption = "データバージョン";

		/// <summary>
		/// 更新日付時間項目のキャプション
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";

		#endregion 定数

		#region プロパティ

		/// <summary>
		/// ID
		/// </summary>
		[ToStringParameter()]
		public Int32 Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// 決算書ヘッダーID
		/// </summary>
		[ToStringParameter()]
		public Int32 FinancialStatementsHeaderId
		{
			get { return m_FinancialStatementsHeaderId; }
			set { m_FinancialStatementsHeaderId = value; }
		}
		/// <summary>
		/// 出力順位
		/// </summary>
		public Int32 OrderNumber
		{
			get { return m_OrderNumber; }
			set { m_OrderNumber = value; }
		}
		/// <summary>
		/// 帳票区分
		/// </summary>
		[ToStringParameter()]
		public NpcPaperType NpcPaperType
		{
			// The property is named NpcPaperType, while its backing field, caption constant and
			// static validator use the PaperType name.
			get { return m_PaperType; }
			set { m_PaperType = value; }
		}
		/// <summary>
		/// 出力区分
		/// </summary>
		[ToStringParameter()]
		public FsDisplayItemType DisplayItemType
		{
			get { return m_DisplayItemType; }
			set { m_DisplayItemType = value; }
		}
		/// <summary>
		/// 出力開始位置
		/// </summary>
		public IndentCount Indent
		{
			get { return m_Indent; }
			set { m_Indent = value; }
		}
		/// <summary>
		/// 集計階層データ位置
		/// </summary>
		public Int32 Layer
		{
			get { return m_Layer; }
			set { m_Layer = value; }
		}
		/// <summary>
		/// 集計グループの種類
		/// </summary>
		public GroupCategory GroupCategory
		{
			get { return m_GroupCategory; }
			set { m_GroupCategory = value; }
		}
        /// <summary>
        /// 集計グループ
        /// WebAPIを利用するためInt32ではなくlongとする
        /// </summary>
		[ToStringParameter()]
		public long GroupType
		{
			get { return m_GroupType; }
			set { m_GroupType = value; }
		}
		/// <summary>
		/// 集計項目貸借区分
		/// </summary>
		public DrCrMode DrCrMode
		{
			get { return m_DrCrMode; }
			set { m_DrCrMode = value; }
		}
		/// <summary>
		/// 集計項目コード
		/// </summary>
		[ToStringParameter()]
		public String ItemCode
		{
			get { return m_ItemCode; }
			// A null assignment is stored as an empty string and trailing white space is cut off,
			// so ItemCode never returns null. The length later compared with ItemCodeLength is the
			// trimmed one; for example "A12  " is stored as "A12".
			set { m_ItemCode = (value == null ? String.Empty : value.TrimEnd(null)); }
		}
		/// <summary>
		/// 集計項目名
		/// </summary>
		[ToStringParameter()]
		public String ItemName
		{
			get { return m_ItemName; }
			// Same handling as ItemCode: null becomes empty and trailing white space is removed,
			// so ValidateItemName measures the trimmed text against ItemNameLength (42).
			set { m_ItemName = (value == null ? String.Empty : value.TrimEnd(null)); }
		}
		/// <summary>
		/// 項目名プレフィックスタイプ
		/// </summary>
		[ToStringParameter()]
		public LayoutItemNamePrefixType ItemNamePrefixType
		{
			get { return m_ItemNamePrefixType; }
			set { m_ItemNamePrefixType = value; }
		}
		/// <summary>
		/// 項目名サフィックス
		/// </summary>
		public String ItemNameSuffix
		{
			get { return m_ItemNameSuffix; }
			// Null becomes an empty string and trailing white space is removed, so
			// ValidateItemNameSuffix sees the trimmed text when comparing with
			// ItemNameSuffixLength (8).
			set { m_ItemNameSuffix = (value == null ? String.Empty : value.TrimEnd(null)); }
		}
		/// <summary>
		/// 集計項目の出力区分
		/// </summary>
		[ToStringParameter()]
		public CalculationOutputType CalculationOutputType
		{
			get { return m_CalculationOutputType; }
			set { m_CalculationOutputType = value; }
		}
		/// <summary>
		/// データバージョン
		/// </summary>
		public Int32 Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion プロパティ
		#region スタティックメンバ
		/// <summary>
		///  エラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報</returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the most recent Validate call. It is empty before any
			// call and after a passing call; otherwise it holds one line per failing field, in the
			// order Validate checks them.
			return m_InvalidMessage;
		}
		#endregion スタティックメンバ
		#region メソッド

		/// <summary>
        /// 自分のコピーを現在の値で上書きします。
        /// </summary>
        /// <param name="obj">決算書レイアウトのエンティティのオブジェクト</param>
        public void CopyTo(BEFinancialStatementsLayout obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo; this overload only types the
            // argument as this entity.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のクローンを作ります。
        /// </summary>
        /// <returns>決算書レイアウトのエンティティのオブジェクト</returns>
        new public BEFinancialStatementsLayout Clone()
        {
            // The new modifier hides the base Clone so callers get a typed result. The cast
            // succeeds only when base.Clone returns an instance of this class, and throws
            // InvalidCastException otherwise.
            return (BEFinancialStatementsLayout)base.Clone();
        }
        #endregion メソッド
		#region IMasterEntity メンバ

		/// <summary>
		/// 表示用Entity名
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// The display text here is only MasterName with no per-row value appended, so
				// every layout row shows the same label.
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);
				return sb.ToString();
			}
		}
		#endregion

		#region 項目のチェック
		/// <summary>
		/// ID項目のバリデートをします。
		/// </summary>
		/// <param name="id">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateId(Int32 id, Boolean throwOnError, object tag)
		{
			// The checks are wrapped in an anonymous delegate and handed to ValidateItemHelper
			// with throwOnError, which is the same pattern every field validator below follows.
			// The ID gets CheckNull and then CheckGreater against 0, both reported under
			// IdCaption.
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(id, IdCaption, tag);
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		/// <summary>
		/// 決算書ヘッダーID項目のバリデートをします。
		/// </summary>
		/// <param name="financialStatementsHeaderId">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateFinancialStatementsHeaderId(Int32 financialStatementsHeaderId, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Same pair as ValidateId, CheckNull and then CheckGreater against 0, reported
				// under FinancialStatementsHeaderIdCaption.
				EntityValidator.CheckNull(financialStatementsHeaderId, FinancialStatementsHeaderIdCaption, tag);
				EntityValidator.CheckGreater(financialStatementsHeaderId, 0, FinancialStatementsHeaderIdCaption, tag);
			});
		}
		/// <summary>
		/// 出力順位項目のバリデートをします。
		/// </summary>
		/// <param name="orderNumber">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateOrderNumber(Int32 orderNumber, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// OrderNumber gets the same null and greater-than-0 pair; an instance whose order
				// was never set still holds the Int32 default of 0, and that is the value
				// CheckGreater is given.
				EntityValidator.CheckNull(orderNumber, OrderNumberCaption, tag);
				EntityValidator.CheckGreater(orderNumber, 0, OrderNumberCaption, tag);
			});
		}
		/// <summary>
		/// 帳票区分項目のバリデートをします。
		/// </summary>
		/// <param name="paperType">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidatePaperType(NpcPaperType paperType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
                EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
                // The enum type is passed explicitly, so one CheckEnum routine serves all seven
                // enum-typed fields here: paper type, display item type, indent, group category,
                // debit/credit mode, item name prefix type and calculation output type.
                EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
			});
		}
		/// <summary>
		/// 出力区分項目のバリデートをします。
		/// </summary>
		/// <param name="displayItemType">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateDisplayItemType(FsDisplayItemType displayItemType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(displayItemType, DisplayItemTypeCaption, tag);
                EntityValidator.CheckEnum(displayItemType, typeof(FsDisplayItemType), DisplayItemTypeCaption, tag);
			});
		}
		/// <summary>
		/// 出力開始位置項目のバリデートをします。
		/// </summary>
		/// <param name="indent">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateIndent(IndentCount indent, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(indent, IndentCaption, tag);
                EntityValidator.CheckEnum(indent, typeof(IndentCount), IndentCaption, tag);
			});
		}
		/// <summary>
		/// 集計階層データ位置項目のバリデートをします。
		/// </summary>
		/// <param name="layer">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateLayer(Int32 layer, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(layer, LayerCaption, tag);
				// Layer is an Int32 and is checked like the IDs, with CheckGreater against 0
				// rather than an enum check.
				EntityValidator.CheckGreater(layer, 0, LayerCaption, tag);
			});
		}
		/// <summary>
		/// 集計グループの種類項目のバリデートをします。
		/// </summary>
		/// <param name="groupCategory">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateGroupCategory(GroupCategory groupCategory, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(groupCategory, GroupCategoryCaption, tag);
                EntityValidator.CheckEnum(groupCategory, typeof(GroupCategory), GroupCategoryCaption, tag);
			});
		}
		/// <summary>
		/// 集計グループ項目のバリデートをします。
		/// </summary>
		/// <param name="groupType">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateGroupType(Int64 groupType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// GroupType, held as a long, is given only CheckNull here, with no range or enum
				// check.
				EntityValidator.CheckNull(groupType, GroupTypeCaption, tag);
			});
		}
		/// <summary>
		/// 集計項目貸借区分項目のバリデートをします。
		/// </summary>
		/// <param name="drCrMode">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateDrCrMode(DrCrMode drCrMode, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(drCrMode, DrCrModeCaption, tag);
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
			});
		}
		/// <summary>
		/// 集計項目コード項目のバリデートをします。
		/// </summary>
		/// <param name="itemCode">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateItemCode(String itemCode, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(itemCode, ItemCodeCaption, tag);
				// The limit is ItemCodeLength (5); when the value comes from the ItemCode
				// property, it has already been trimmed of trailing white space.
				EntityValidator.CheckLength(itemCode, ItemCodeLength, ItemCodeCaption, tag);
			});
		}
		/// <summary>
		/// 集計項目名項目のバリデートをします。
		/// </summary>
		/// <param name="itemName">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateItemName(String itemName, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
				// The limit is ItemNameLength (42), applied after CheckNull and, for values read
				// from the property, to the trimmed text.
				EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
			});
		}
		/// <summary>
		/// 項目名プレフィックスタイプ項目のバリデートをします。
		/// </summary>
		/// <param name="itemNamePrefixType">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateItemNamePrefixType(LayoutItemNamePrefixType itemNamePrefixType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(itemNamePrefixType, ItemNamePrefixTypeCaption, tag);
                EntityValidator.CheckEnum(itemNamePrefixType, typeof(LayoutItemNamePrefixType), ItemNamePrefixTypeCaption, tag);
			});
		}
		/// <summary>
		/// 項目名サフィックス項目のバリデートをします。
		/// </summary>
		/// <param name="itemNameSuffix">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateItemNameSuffix(String itemNameSuffix, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(itemNameSuffix, ItemNameSuffixCaption, tag);
				// The limit is ItemNameSuffixLength (8); the property setter has already turned
				// null into an empty string for values read from the instance.
				EntityValidator.CheckLength(itemNameSuffix, ItemNameSuffixLength, ItemNameSuffixCaption, tag);
			});
		}
		/// <summary>
		/// 集計項目の出力区分項目のバリデートをします。
		/// </summary>
		/// <param name="calculationOutputType">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateCalculationOutputType(CalculationOutputType calculationOutputType, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
                // Unlike the other enum fields, CalculationOutputType gets only CheckEnum, with no
                // CheckNull before it.
                EntityValidator.CheckEnum(calculationOutputType, typeof(CalculationOutputType), CalculationOutputTypeCaption, tag);
			});
		}
		/// <summary>
		/// データバージョン項目のバリデートをします。
		/// </summary>
		/// <param name="version">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateVersion(Int32 version, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(version, VersionCaption, tag);
				// Version is checked like the IDs. A newly constructed entity has Version 0 from
				// the field default, and that is the value compared with 0.
				EntityValidator.CheckGreater(version, 0, VersionCaption, tag);
			});
		}
		/// <summary>
		/// 更新日付時間項目のバリデートをします。
		/// </summary>
		/// <param name="updateTime">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateUpdateTime(DateTime updateTime, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// UpdateTime gets only CheckNull, with no range check on the date.
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
		}

		/// <summary>
		/// 各項目チェック時に使われるバリデート処理をします。
		/// </summary>
		/// <returns>エラーがなかったかどうか</returns> 
		/// <remarks>エラーをログに出力する機能とかをつければ各バリデート処理で共用になる。</remarks>
		public Boolean Validate()
		{
			StringBuilder errorMessage = new StringBuilder();
			// Reset first, so a message from an earlier failed call does not survive a call that
			// now passes.
			m_InvalidMessage = String.Empty;
			try
			{
				// Each field has its own try block, so one failure does not stop the later checks.
				// throwOnError is true so that failures surface as exceptions to collect, and the
				// field's own value is passed as the tag.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				// Only TormetoBEException is caught. Any other exception type propagates out of
				// Validate() and leaves m_InvalidMessage empty.
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateFinancialStatementsHeaderId(this.FinancialStatementsHeaderId, true, this.FinancialStatementsHeaderId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidatePaperType(this.NpcPaperType, true, this.NpcPaperType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateDisplayItemType(this.DisplayItemType, true, this.DisplayItemType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateIndent(this.Indent, true, this.Indent);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateLayer(this.Layer, true, this.Layer);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateGroupCategory(this.GroupCategory, true, this.GroupCategory);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateGroupType(this.GroupType, true, this.GroupType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateItemCode(this.ItemCode, true, this.ItemCode);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateItemName(this.ItemName, true, this.ItemName);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateItemNamePrefixType(this.ItemNamePrefixType, true, this.ItemNamePrefixType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateItemNameSuffix(this.ItemNameSuffix, true, this.ItemNameSuffix);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateCalculationOutputType(this.CalculationOutputType, true, this.CalculationOutputType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateVersion(this.Version, true, this.Version);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				// UpdateTime is checked last, so its message, if any, is the last line of the
				// collected text; the order of these blocks sets the order of the lines.
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			// Any appended text means at least one check failed. With three failing fields, for
			// example, m_InvalidMessage holds three lines, each ended by AppendLine's newline, and
			// false is returned.
			if (0 < errorMessage.Length)
			{
				m_InvalidMessage = errorMessage.ToString();
				return false;
			}

			// Reached only when every field check from ID through UpdateTime passed;
			// m_InvalidMessage stays empty from the reset at the start.
			return true;
		}

		#endregion 項目のチェック


		#region メンバ変数
		/// <summary>
		/// ID
		/// </summary>
		private Int32 m_Id;
		/// <summary>
		/// 決算書ヘッダーID
		/// </summary>
		private Int32 m_FinancialStatementsHeaderId;
		/// <summary>
		/// 出力順位
		/// </summary>
		private Int32 m_OrderNumber;
		/// <summary>
		/// 帳票区分
		/// </summary>
		private NpcPaperType m_PaperType;
		/// <summary>
		/// 出力区分
		/// </summary>
		private FsDisplayItemType m_DisplayItemType;
		/// <summary>
		/// 出力開始位置
		/// </summary>
		private IndentCount m_Indent;
		/// <summary>
		/// 集計階層データ位置
		/// </summary>
		private Int32 m_Layer;
		/// <summary>
		/// 集計グループの種類
		/// </summary>
		private GroupCategory m_GroupCategory;
		/// <summary>
		/// 集計グループ
		/// </summary>
		private Int64 m_GroupType;
		/// <summary>
		/// 集計項目貸借区分
		/// </summary>
		private DrCrMode m_DrCrMode;
		/// <summary>
		/// 集計項目コード
		/// </summary>
		private String m_ItemCode = String.Empty;
		/// <summary>
		/// 集計項目名
		/// </summary>
		private String m_ItemName = String.Empty;
		/// <summary>
		/// 項目名プレフィックスタイプ
		/// </summary>
		private LayoutItemNamePrefixType m_ItemNamePrefixType;
		/// <summary>
		/// 項目名サフィックス
		/// </summary>
		private String m_ItemNameSuffix = String.Empty;
		/// <summary>
		/// 集計項目の出力区分
		/// </summary>
		private CalculationOutputType m_CalculationOutputType;
		/// <summary>
		/// データバージョン
		/// </summary>
		private Int32 m_Version;
		/// <summary>
		/// 更新日付時間
		/// </summary>
		private DateTime m_UpdateTime;
		/// <summary>
		///  エラー情報
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion メンバ変数
	}
}
