using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
namespace TORMETO.Pelrinix.Client.Report.Balance
{
	/// <summary>
	///残高書出力デザインクラス
	/// </summary>
	public abstract class BalanceOutputDesignBase : OutputDesignLayoutBuilder
	{
		#region ItemNameConst 項目名称一覧
		/// <summary>
		/// 項目名称一覧
		/// </summary>
		public class ItemName
		{
			/// <summary>
			/// 表題
			/// </summary>
			public const string Title = "Title";

			/// <summary>
			/// 会社名
			/// </summary>
			public const string CompName = "CompName";

			/// <summary>
			/// 頁
			/// </summary>
			public const string Page = "Page";

			/// <summary>
			/// 表題その他
			/// </summary>
			public const string TitleOther = "TitleOther";

			/// <summary>
			/// 出力者名その他
			/// </summary>
			public const string OutputUserInfo = "OutputUserInfo";

			/// <summary>
			/// 印刷日時
			/// </summary>
			public const string PrintDateTime = "PrintDateTime";

			/// <summary>
			/// 線
			/// </summary>
			public const string Line = "Line";

			/// <summary>
			/// 終了線
			/// </summary>
			public const string EndLine = "EndLine";

			/// <summary>
			/// 取引先コード名称
			/// </summary>
			public const string TorihikisakiCodeMei1 = "TorihikisakiCodeMei1";

			/// <summary>
			/// 別名１タイトル
			/// </summary>
			public const string Key1Title = "Key1Title";

			/// <summary>
			/// 別名２タイトル
			/// </summary>
			public const string Key2Title = "Key2Title";

			/// <summary>
			/// 別名１計キャプション
			/// </summary>
			public const string Key1TotalCaption = "Key1TotalCaption";

			/// <summary>
			/// 別名２計キャプション
			/// </summary>
			public const string Key2TotalCaption = "Key2TotalCaption";

			/// <summary>
			/// 期間別計キャプション
			/// </summary>
			public const string KikanTotalCaption = "KikanTotalCaption";

			/// <summary>
			/// 取引先コード
			/// </summary>
			public const string TorihikisakiCode = "TorihikisakiCode";

			/// <summary>
			/// 取引先名１
			/// </summary>
			public const string TorihikisakiMei1 = "TorihikisakiMei1";

			/// <summary>
			/// 取引先名２
			/// </summary>
			public const string TorihikisakiMei2 = "TorihikisakiMei2";

			/// <summary>
			/// 別名１コードキャプション
			/// </summary>
			public const string Key1CodeCaption = "Key1CodeCaption";

			/// <summary>
			/// 別名１名キャプション
			/// </summary>
			public const string Key1Mei1Caption = "Key1Mei1Caption";

			/// <summary>
			/// 別名２コードキャプション
			/// </summary>
			public const string Key2CodeCaption = "Key2CodeCaption";

			/// <summary>
			/// 別名２名キャプション
			/// </summary>
			public const string Key2Mei1Caption = "Key2Mei1Caption";

			/// <summary>
			/// データ区分キャプション
			/// </summary>
			public const string DataKubunCaption = "DataKubunCaption";

			/// <summary>
			/// 別名１コード
			/// </summary>
			public const string Key1Code = "Key1Code";

			/// <summary>
			/// 別名１名
			/// </summary>
			public const string Key1Mei1 = "Key1Mei1";

			/// <summary>
			/// 別名２コード
			/// </summary>
			public const string Key2Code = "Key2Code";

			/// <summary>
			/// 別名２名
			/// </summary>
			public const string Key2Mei1 = "Key2Mei1";

			/// <summary>
			/// データ区分
			/// </summary>
			public const string DataKubun = "DataKubun";
		}
		#endregion

		#region RowTypeNameConst 行タイプ名称一覧
		/// <summary>
		/// 行タイプ名称一覧
		/// </summary>
		public class RowTypeName
		{
			/// <summary>
			/// 見出し行
			/// </summary>
			public const string Caption = "Caption";

			/// <summary>
			/// 明細行
			/// </summary>
			public const string RowKey2 = "RowKey2";

			/// <summary>
			/// 一律出力行
			/// </summary>
			public const string RowDefault = "RowDefault";

			/// <summary>
			/// 別計行
			/// </summary>
			public const string RowKey2Total = "RowKey2Total";

			/// <summary>
			/// 毎計行
			/// </summary>
			public const string RowKey1Total = "RowKey1Total";

			/// <summary>
			/// 期間計行
			/// </summary>
			public const string RowKikanTotal = "RowKikanTotal";

			/// <summary>
			/// 一行スキップ
			/// </summary>
			public const string RowBlank = "RowBlank";
		}
		#endregion

		#region ColorTypeNameConst カラー名称一覧
		/// <summary>
		/// カラー名称一覧
		/// </summary>
		public class ColorTypeName
		{
			/// <summary>
			/// タイトル行
			/// </summary>
			public const string Title = "Title";

			/// <summary>
			/// 明細行
			/// </summary>
			public const string Detail = "Detail";

			/// <summary>
			/// 別名２／別計
			/// </summary>
			public const string Key2 = "Key2";

			/// <summary>
			/// 別名１／毎計
			/// </summary>
			public const string Key1 = "Key1";

			/// <summary>
			/// 期間合計
			/// </summary>
			public const string KikanTotal = "KikanTotal";

			/// <summary>
			/// マイナス値
			/// </summary>
			public const string Minus = "Minus";
		}
		#endregion

		#region PenTypeNameConst ペン名称一覧
		/// <summary>
		/// ペン名称一覧
		/// </summary>
		public class PenTypeName
		{
			/// <summary>
			/// 罫線
			/// </summary>
			public const string Line = "Line";
		}
		#endregion

		#region ItemFotmat 表示書式一覧
		/// <summary>
		/// 表示書式一覧
		/// </summary>
		protected class ItemFotmat
		{
			/// <summary>
			/// 金額
			/// </summary>
			public const string Kingaku = "ZZZ,ZZ9";
		}
		#endregion

        /// <summary>
        /// 取引先の列情報を取得します。
        /// </summary>
        protected OutputTargetColumnInfo TorihikisakiColumn { get; private set; }

		/// <summary>
		/// 金額の列情報一覧を取得します。
		/// </summary>
		protected List<OutputTargetColumnInfo> KingakuColumns { get; private set; }

		/// <summary>
		/// Type name of the partner column, used by the layout editor to find the column to widen.
		/// </summary>
		public string TorihikisakiColumnName
		{
			get
			{
				return TorihikisakiColumn.ColumnTypeName;
			}
		}

		/// <summary>
		/// A column description pairing a data name with its caption; the layout type name is
		/// always "Col" followed by the name.
		/// </summary>
		protected class OutputTargetColumnInfo
		{
			/// <summary>
			/// 列のタイプ名です。
			/// </summary>
			public string ColumnTypeName { get { return "Col" + Name; } }

			/// <summary>
			/// 出力対象の物理名です。
			/// </summary>
			public string Name { get; private set; }

			/// <summary>
			/// 出力対象のキャプションです。
			/// </summary>
			public string Caption { get; private set; }

			/// <summary>
			/// 出力対象の分散キャプションです。
			/// </summary>
			public string DistributeCaption
			{
				get
				{
					// Puts four spaces between each character of the caption for a spread-out
					// heading; for example "残高" becomes "残    高".
					return String.Join(new String(' ', 4), Caption.AsEnumerable());
				}
			}

			/// <summary>
			/// 列情報を生成する時に使用します。
			/// </summary>
			/// <param name="outputTargetBase">出力対象インタフェース</param>
			public OutputTargetColumnInfo(IBalanceOutputTarget outputTargetBase)
			{
				Name = outputTargetBase.Name;
				Caption = outputTargetBase.Title;
			}

			/// <summary>
			/// 取引先のみの生成に使用します。
			/// </summary>
			/// <param name="name">出力対象名</param>
			/// <param name="caption">キャプション</param>
			public OutputTargetColumnInfo(String name, String caption)
			{
				Name = name;
				Caption = caption;
			}
		}

		/// <summary>
		/// 残高表出力デザインクラスのコンストラクタ
		/// </summary>
		/// <param name="torihikisakiCaption">取引先キャプション</param>
		/// <param name="kingakuColumns">金額項目</param>
		public BalanceOutputDesignBase(string torihikisakiCaption, IEnumerable<IBalanceOutputTarget> kingakuColumns)
		{
			// The partner column is always named "Torihikisaki", so its layout type name is
			// "ColTorihikisaki".
			TorihikisakiColumn = new OutputTargetColumnInfo("Torihikisaki", torihikisakiCaption);
			KingakuColumns = kingakuColumns.Select(column => new OutputTargetColumnInfo(column)).ToList();

			// Order matters: the page setting and column lists must exist before the abstract item
			// builders, which refer to the row, column and colour type names, are run from this
			// constructor.
			InitializePageSetting();
			RowTypes.AddRange(CreateRowTypes());
			ColumnTypes.AddRange(CreateColumnTypes());
			ColorTypes.AddRange(CreateColorTypes());
			PenTypes.AddRange(CreatePenTypes());
			HeaderItems.AddRange(CreateHeaderItems());
			BodyItems.AddRange(CreateBodyItems());
			FooterItems.AddRange(CreateFooterItems());
		}

		#region --- デザイン定義オブジェクトの生成 ---

		/// <summary>
		/// ページ設定を初期化します。
		/// </summary>
		protected abstract void InitializePageSetting();

		/// <summary>
		/// 列タイプを生成します。
		/// </summary>
		/// <returns>列タイプ</returns>
		protected virtual IEnumerable<OutputTools.ColumnType> CreateColumnTypes()
		{
			// Default partner width is 57 digits; for non-Excel output the layout editor later
			// overwrites it with a width worked out from the condition.
			yield return new OutputTools.ColumnType
			{
				TypeName = TorihikisakiColumn.ColumnTypeName,
				WidthDigits = 57,
			};
			// Every amount column gets the same 14-digit width, enough for the "ZZZ,ZZ9" format
			// with room to spare.
			foreach (var balanceColumn in KingakuColumns)
			{
				yield return new OutputTools.ColumnType
				{
					TypeName = balanceColumn.ColumnTypeName,
					WidthDigits = 14,
				};
			}
		}

		/// <summary>
		/// 文字色タイプを生成します。
		/// </summary>
		/// <returns>文字色タイプ</returns>
		protected virtual IEnumerable<OutputTools.ColorType> CreateColorTypes()
		{
			// These colours are defaults only; in colour output SetColor replaces each with the
			// user's setting.
			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.Title,
				ForeColor = System.Drawing.Color.Black,
			};

			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.Detail,
				ForeColor = System.Drawing.Color.Red,
			};

			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.Key2,
				ForeColor = System.Drawing.Color.Yellow,
			};

			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.Key1,
				ForeColor = System.Drawing.Color.Green,
			};

			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.KikanTotal,
				ForeColor = System.Drawing.Color.Blue,
			};

			yield return new OutputTools.ColorType
			{
				TypeName = ColorTypeName.Minus,
				ForeColor = System.Drawing.Color.Black,
			};
		}

		/// <summary>
		/// ペンタイプを生成します。
		/// </summary>
		/// <returns>ペンタイプ</returns>
		private IEnumerable<OutputTools.PenType> CreatePenTypes()
		{
			// Default rule colour; replaced by colour slot 0 when output is not monochrome.
			yield return new OutputTools.PenType
			{
				TypeName = PenTypeName.Line,
				Color = System.Drawing.Color.Orange,
			};
		}

		/// <summary>
		/// 表示項目を生成します
		/// </summary>
		/// <returns>行タイプ</returns>
		protected abstract IEnumerable<OutputTools.RowType> CreateRowTypes();

		/// <summary>
		/// ヘッダ項目を生成します
		/// </summary>
		/// <returns>ヘッダ項目</returns>
		protected abstract IEnumerable<OutputTools.OutputItem> CreateHeaderItems();

		/// <summary>
		/// 本明細項目を生成します
		/// </summary>
		/// <returns>明細項目</returns>
		protected abstract IEnumerable<OutputTools.OutputItem> CreateBodyItems();

		/// <summary>
		/// フッタ項目を生成します
		/// </summary>
		/// <returns>フッタ項目</returns>
		protected virtual IEnumerable<OutputTools.OutputItem> CreateFooterItems()
		{
			// Footer items come user info first, then print date; whether the footer line shows is
			// decided by the output condition.
			yield return CreateFooterItemOutputUserInfo();
			yield return CreateFooterItemPrintDateTime();
		}

		/// <summary>
		/// フッタ出力者情報
		/// </summary>
		/// <returns>項目定義インスタンス</returns>
		OutputTools.OutputItem CreateFooterItemOutputUserInfo()
		{
			// Empty row and column types place this item outside the grid; it docks left with a
			// fixed width of 1920 units.
			return new OutputTools.OutputItem
			{
				RowType = "",
				ColumnType = "",

				Name = ItemName.OutputUserInfo,
				Type = OutputTools.OutputItemType.Data,

				DockH = DockingStyle.Left,

				Width = "1920",
				Height = "1/1",

				Alignment = TormetoStringAlignment.Near,
				DisplayDigits = 80,
				ColorType = ColorTypeName.Title,
				PenType = PenTypeName.Line,
			};
		}

		/// <summary>
		/// フッタ印刷日時
		/// </summary>
		/// <returns>項目定義インスタンス</returns>
		OutputTools.OutputItem CreateFooterItemPrintDateTime()
		{
			// Docks right, starting at left 6489 with width 624, so it ends at 7113 units.
			return new OutputTools.OutputItem
			{
				RowType = "",
				ColumnType = "",

				Name = ItemName.PrintDateTime,
				Type = OutputTools.OutputItemType.Data,
				DataType = OutputTools.DataType.PrintDateTime,

				DockH = DockingStyle.Right,

				Left = "6489",
				Width = "624",
				Height = "1/1",

				Alignment = TormetoStringAlignment.Far,
				DisplayDigits = 26,
				ColorType = ColorTypeName.Title,
				PenType = PenTypeName.Line,
			};
		}
		#endregion
	}
}
