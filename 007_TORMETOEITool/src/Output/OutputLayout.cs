/*
 * Turns a report design into a layout fitted to the logical paper size in PaperWidth and
 * PaperHeight. MakeUpOutputLayout runs a fixed sequence: it clones the design items, hides rows or
 * columns named in the invisible list, widens columns for extra characters, derives Scale and
 * BodyScale from the paper and the page's AutoSizeStyle, scales heights, widths and fonts, and
 * finally places, styles and colours every header, body, footer and global item. The working Page
 * is a clone made when DesignSource is assigned and is changed in place by several steps, while
 * the design's own Page still supplies the unscaled base font.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.OutputTools
{
	/// <summary>
	/// 帳票出力位置計算クラス
	/// </summary>
	internal class OutputLayout
	{
		/// <summary>
		/// 印刷不可領域の高さ
		/// </summary>
		private const float PrintDisableHeight = 30.0f;

		/// <summary>
		/// フォント作成に失敗したときの例外メッセージ
		/// </summary>
		private const string FontCreateException = "用紙サイズが小さいので、この帳票は出力できません。\r\n｢印刷設定｣で用紙サイズを変更してください。";

		/// <summary>
		/// 列の表示位置
		/// </summary>
		private struct ColumnLocation
		{
			/// <summary>
			/// 列名
			/// </summary>
			public string name;

			/// <summary>
			/// 開始Ｘ座標
			/// </summary>
			public float startX;
		}

		#region フィールド

		/// <summary>
		/// 不可視行列種類名リスト
		/// </summary>
		private List<string> m_InvísibleTypeNames = new List<string>();

		/// <summary>
		/// 列の表示位置リスト
		/// </summary>
		private List<ColumnLocation> m_ColumnLocations = new List<ColumnLocation>();

		/// <summary>
		/// 行タイプ一覧
		/// </summary>
		private RowTypeCollection m_RowTypes = new RowTypeCollection();

		/// <summary>
		/// 列タイプ一覧
		/// </summary>
		private ColumnTypeCollection m_ColumnTypes = new ColumnTypeCollection();

		/// <summary>
		/// 色のタイプ一覧
		/// </summary>
		private ColorTypeCollection m_ColorTypes = new ColorTypeCollection();

		/// <summary>
		/// ペンのタイプ一覧
		/// </summary>
		private PenTypeCollection m_PenTypes = new PenTypeCollection();

		/// <summary>
		/// ヘッダ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_HeaderItems = new OutputItemCollection();

		/// <summary>
		/// ボディ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_BodyItems = new OutputItemCollection();

		/// <summary>
		/// フッタ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_FooterItems = new OutputItemCollection();

		/// <summary>
		/// グローバル帳票項目一覧
		/// </summary>
		private OutputItemCollection m_GlobalItems = new OutputItemCollection();

		/// <summary>
		/// ヘッダ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_HeaderSourceItems = new OutputItemCollection();

		/// <summary>
		/// ボディ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_BodySourceItems = new OutputItemCollection();

		/// <summary>
		/// フッタ帳票項目一覧
		/// </summary>
		private OutputItemCollection m_FooterSourceItems = new OutputItemCollection();

		/// <summary>
		/// グローバル帳票項目一覧
		/// </summary>
		private OutputItemCollection m_GlobalSourceItems = new OutputItemCollection();

		/// <summary>
		/// 設計書
		/// </summary>
		private OutputDesignLayout m_DesignSource;

		/// <summary>
		/// 拡張文字数インクリメントのMap
		/// </summary>
		private Dictionary<string, float> m_ExtendWidths;

		/// <summary>
		/// 本番機用のプリンタ設定における水平スケール
		/// </summary>
		private float m_FormalPrintHorizonalScale;

		/// <summary>
		/// 本番機用のプリンタ設定における垂直スケール
		/// </summary>
		private float m_FormalPrintVerticalScale;

		/// <summary>
		/// フォントの倍率
		/// </summary>
		private float m_FontRate;

		/// <summary>
		/// 拡張文字1文字分の幅
		/// </summary>
		private float m_ExtendOneWidth;

		#endregion

		#region プロパティ

		/// <summary>
		/// 設計書を取得する
		/// </summary>
		public OutputDesignLayout DesignSource
		{
			// Assigning the design is the first required step; MakeUpOutputLayout and most helpers
			// read it.
			private get { return this.m_DesignSource; }
			set
			{
				this.m_DesignSource = value;

				// The page is cloned so that the margin, padding, line interval, height and font
				// changes made later land on this copy and not on the design's Page, which other
				// steps still read for the unscaled base font.
				this.Page = (Page)this.m_DesignSource.Page.Clone();

				// Ver.5.4 印刷時の用紙サイズが狂う不具合を修正
				if (this.Page.GraphicsUnit == GraphicsUnit.Document && this.Page.Frame == FrameStyle.GridAndOutline)
				{
					// With document units and a grid-and-outline frame, the right margin is
					// widened by one line interval.
					this.Page.Margin.Right += this.Page.LineInterval;
				}
			}
		}

		/// <summary>
		/// Excelで設計しているかどうかを取得または設定する
		/// </summary>
		internal bool ExcelDesign
		{
			get;
			set;
		}

		/// <summary>
		/// 計算倍率を取得する
		/// </summary>
		internal float Scale
		{
			// Reset to 1 at the start of each layout run and then set by CalcAdjustScale, either
			// to SpecifiedScale or to the computed fit.
			get;
			private set;
		}

		/// <summary>
		/// 明細部の計算倍率を取得する
		/// </summary>
		internal float BodyScale
		{
			// Starts equal to Scale; under AutoSizeStyle.DifferentScale, AdjustRowHeight replaces
			// it with PaperWidth divided by the total column width, so body rows, columns and
			// fonts can use a different factor than header and footer.
			get;
			private set;
		}

		/// <summary>
		/// 指定された倍率を取得または設定する
		/// MakeUpPageで使用する
		/// </summary>
		internal float SpecifiedScale
		{
			// Any non-zero value is used as both Scale and BodyScale, and the automatic fit,
			// including the ColumnWidthScale multiplication of column types, is skipped.
			get;
			set;
		}

		/// <summary>
		/// 横幅倍率が設定されているか返すプロパティ
		/// </summary>
		internal float ColumnWidthScale
		{
			// A value of 0 is turned into 1 by MakeUpOutputLayout; it multiplies column widths and
			// the Left and Width of each item.
			get;
			set;
		}

		/// <summary>
		/// 高さの倍率が設定されているか返すプロパティ
		/// </summary>
		internal float RowHeightScale
		{
			// A value of 0 is turned into 1 by MakeUpOutputLayout; it multiplies every row height
			// and the Top, Height and vertical padding of items.
			get;
			set;
		}

		/// <summary>
		/// 指定されたフォント名を取得または設定する
		/// </summary>
		internal string SpecifiedFontName
		{
			get;
			set;
		}

		/// <summary>
		/// 文字フォント縮小を考慮するかどうかを取得または設定する
		/// </summary>
		internal int PrintFontGradations
		{
			// Zero leaves the font rate at 1; each step adds a third of the clamped enlargement
			// computed in CalcFontRate.
			get;
			set;
		}

		/// <summary>
		/// 横スペース値を取得または設定する
		/// </summary>
		public float SpaceHorizonal
		{
			// Read only by CalcFormalPrintScale, as a count of spacing steps added to the paper
			// width.
			get;
			set;
		}

		/// <summary>
		/// 縦スペース値を取得または設定する
		/// </summary>
		public float SpaceVertical
		{
			get;
			set;
		}

		/// <summary>
		/// 本番機用のプリンタ設定を利用するかどうかを取得または設定する
		/// </summary>
		internal bool UseFormalPrinterSettings
		{
			// When true, the printer scales from CalcFormalPrintScale replace Scale for row
			// heights, column widths and item placement, and the automatic fit in CalcAdjustScale
			// is skipped.
			get;
			set;
		}

		/// <summary>
		/// 帳票位置を調整する時に、帳票の高さを変更しない必要がある帳票かを取得または設定する
		/// </summary>
		public bool IsStockForm
		{
			// Together with HeightStyle.StockForm this skips all row height scaling and forces the
			// vertical item scale to 1, so the form keeps its designed height.
			get;
			set;
		}

		/// <summary>
		/// 帳票・頁書式を取得する
		/// </summary>
		public Page Page
		{
			get;
			private set;
		}

		/// <summary>
		/// 行タイプ一覧を取得する
		/// </summary>
		public RowTypeCollection RowTypes
		{
			get { return this.m_RowTypes; }
		}

		/// <summary>
		/// 列タイプ一覧を取得する
		/// </summary>
		public ColumnTypeCollection ColumnTypes
		{
			get { return this.m_ColumnTypes; }
		}

		/// <summary>
		/// 色のタイプ一覧を取得する
		/// </summary>
		public ColorTypeCollection ColorTypes
		{
			get { return this.m_ColorTypes; }
		}

		/// <summary>
		/// ペンのタイプ一覧を取得する
		/// </summary>
		public PenTypeCollection PenTypes
		{
			get { return this.m_PenTypes; }
		}

		/// <summary>
		/// ヘッダ帳票項目一覧を取得する
		/// </summary>
		public OutputItemCollection HeaderItems
		{
			get { return this.m_HeaderItems; }
		}

		/// <summary>
		/// ボディ帳票項目一覧を取得する
		/// </summary>
		public OutputItemCollection BodyItems
		{
			get { return this.m_BodyItems; }
		}

		/// <summary>
		/// フッタ帳票項目一覧を取得する
		/// </summary>
		public OutputItemCollection FooterItems
		{
			get { return this.m_FooterItems; }
		}

		/// <summary>
		/// グローバル帳票項目一覧を取得する
		/// </summary>
		public OutputItemCollection GlobalItems
		{
			get { return this.m_GlobalItems; }
		}

		/// <summary>
		/// 不可視行列種類名リスト
		/// </summary>
		public List<string> InvísibleTypeNames
		{
			// Each name is compared with column type names and, in row-based pages, with row type
			// names too.
			set { this.m_InvísibleTypeNames = value; }
		}

		/// <summary>
		/// 表示列数を取得する
		/// </summary>
		public int VisibleColumnCount
		{
			// Only counted by SetAutoVisibleColumn, so it stays unchanged when AutoVisibleColumn
			// is off.
			get;
			private set;
		}

		/// <summary>
		/// 論理的用紙サイズの幅を取得または設定する
		/// </summary>
		public float PaperWidth
		{
			// Expressed in the page's GraphicsUnit; when it or PaperHeight is 0,
			// CalcFormalPrintScale leaves the printer scales unchanged.
			get;
			set;
		}

		/// <summary>
		/// 論理的用紙サイズの高さを取得または設定する
		/// </summary>
		public float PaperHeight
		{
			get;
			set;
		}

		/// <summary>
		/// 頁の全ての列の幅を取得する
		/// </summary>
		public float TotalColumnWidth
		{
			// Built by AdjustColumnWidth from the final column widths plus any repeated variable
			// columns, and never less than MinWidth times Scale when the page auto-sizes.
			get;
			private set;
		}

		/// <summary>
		/// 可変列幅を取得する
		/// </summary>
		public float VariableColumnWidth
		{
			get;
			private set;
		}

		/// <summary>
		/// 可変列幅の個数を取得する
		/// </summary>
		internal short VariableCount
		{
			// In row-based pages, the number of times the non-fixed columns are laid out across
			// the page; 0 for column-based pages.
			get;
			private set;
		}

		/// <summary>
		/// 横に収まらない場合、自動で表示する列を調整する
		/// </summary>
		public bool AutoVisibleColumn
		{
			get;
			set;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 指定したアウトプットエレメント順にアウトプット項目のコレクションを返す
		/// </summary>
		/// <param name="outputClass">アウトプットエレメント</param>
		/// <returns>アウトプットエレメント順のアウトプット項目のコレクション</returns>
		public OutputItemCollection GetItemCollection(OutputClass outputClass)
		{
			// Returns the scaled result collections filled by MakeUpOutputItems; any other
			// OutputClass value gives null.
			switch (outputClass)
			{
				case OutputClass.Header:
					return HeaderItems;
				case OutputClass.Body:
					return BodyItems;
				case OutputClass.Footer:
					return FooterItems;
				case OutputClass.Global:
					return GlobalItems;
				default:
					return null;
			}
		}

		/// <summary>
		/// 設計書で与えた情報より、実際の用紙サイズに合わせて
		/// スケールを算出し、出力の大きさを決定する
		/// </summary>
		public void MakeUpOutputLayout()
		{
			// The map is rebuilt each run because MakeUpTypeDireciton fills it and
			// MakeUpOutputItems reads it.
			this.m_ExtendWidths = new Dictionary<string, float>();
			// ConvertDesignRect writes computed coordinates into these clones, so the design
			// collections are not the ones rewritten.
			CloneOutputItemSource();

			// Resetting to 1 matters because ConvertDesignRect places items before CalcAdjustScale
			// runs, so that first placement is done at unit scale.
			this.Scale = 1;
			this.BodyScale = 1;

			if (this.ColumnWidthScale == 0)
			{
				this.ColumnWidthScale = 1;
			}

			if (this.RowHeightScale == 0)
			{
				this.RowHeightScale = 1;
			}

			if (this.UseFormalPrinterSettings)
			{
				// Must run before the row, column and item steps, which all read the printer
				// scales when this setting is on.
				CalcFormalPrintScale();
			}

			if (this.AutoVisibleColumn)
			{
				// Fills the invisible list before MakeUpTypeDireciton, which uses it to filter the
				// row and column types.
				SetAutoVisibleColumn();
			}

			// The per-character width has to be known before MakeUpTypeDireciton widens the
			// columns.
			SetExtendOneWidth();
			MakeUpTypeDireciton();
			// Order matters from here: design rectangles at unit scale, then the scale factors,
			// then heights and widths, then fonts and frame pens, then the final item placement.
			this.ConvertDesignRect();
			this.CalcAdjustScale();
			this.BaseLayout();
			this.MakeUpPage();
			this.MakeUpOutputItems();

			if (this.ExcelDesign)
			{
				// Only Excel designs get their outermost border lines adjusted, after all items
				// have bounds.
				ExcelOuterLine();
			}
		}

		/// <summary>
		/// ページが分割されるかどうかを判断する
		/// </summary>
		/// <returns>分割されたらtrue</returns>
		public bool IsDevidePage()
		{
			// True only when the page has a section count other than 1 and is not a copy layout.
			if ((this.Page.SectionCount != 1) && (this.Page.Copy == false))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 行の高さを再計算するかどうかを判断する
		/// </summary>
		/// <returns>行の高さを再計算するならば真</returns>
		public bool IsReCalcRowHeight()
		{
			// Both the fixed row count and the logical row count must be non-zero;
			// AdjustFixRowCount then rescales the detail rows and ConvertDesignRect keeps the
			// vertical design values.
			if ((this.Page.FixRowCount != 0) && (this.Page.LogicalRowCount != 0))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 横に収まらない場合、自動で表示する列を調整する
		/// </summary>
		private void SetAutoVisibleColumn()
		{
			// A running total of design widths times ColumnWidthScale; once it passes the paper
			// width the current column is hidden. Example: paper 500, widths 200, 200, 200 give
			// totals 200, 400 and 600, so the third is hidden and VisibleColumnCount is 2.
			float totalColumnWidth = 0;
			List<string> typeName = new List<string>();
			this.VisibleColumnCount = 0;

			this.DesignSource.ColumnTypes.ForEach(
					delegate(ColumnType columnType)
					{
						totalColumnWidth += columnType.Width * this.ColumnWidthScale;

						if (this.PaperWidth < totalColumnWidth)
						{
							typeName.Add(columnType.TypeName);
						}
						else
						{
							this.VisibleColumnCount++;
						}
					});

			// The list is replaced only when a column is hidden; when everything fits, the list
			// set earlier is left as it is.
			if (typeName.Count != 0)
			{
				this.InvísibleTypeNames = typeName;
			}
		}


		/// <summary>
		/// Sets the width added for each extra character: 1 for Excel designs, otherwise by the
		/// design's base font size, 18 up to 8, 21 up to 10 and 24 above, so a 9 pt font gives 21.
		/// </summary>
		private void SetExtendOneWidth()
		{
			if (this.ExcelDesign)
			{
				this.m_ExtendOneWidth = 1;
				return;
			}

			float fontSize = this.DesignSource.Page.BaseFont.Size;
			if (fontSize <= 8)
			{
				this.m_ExtendOneWidth = 18;
			}
			else if (fontSize <= 10)
			{
				this.m_ExtendOneWidth = 21;
			}
			else
			{
				this.m_ExtendOneWidth = 24;
			}
		}

		/// <summary>
		///　帳票タイプの設計の方向を整合させる
		/// </summary>
		private void MakeUpTypeDireciton()
		{
			// The row and column types are rebuilt from clones of the design on each run, so
			// repeated runs start from design values.
			this.RowTypes.Clear();
			this.DesignSource.RowTypes.ForEach(
						delegate(RowType rowType)
						{
							//不可視列を除く
							if (!IsInvisibleRow(rowType.TypeName))
							{
								this.RowTypes.Add((RowType)rowType.Clone());
							}
						});

			this.ColumnTypes.Clear();
			this.DesignSource.ColumnTypes.ForEach(
						delegate(ColumnType columnType)
						{
							//不可視列を除く
							if (!IsInvisibleColumn(columnType.TypeName))
							{
								ColumnType newColumnType = (ColumnType)columnType.Clone();

								// Ver.3.0 拡張文字数を考慮して作成
								if (!string.IsNullOrEmpty(newColumnType.ExtendWidthKey) && this.DesignSource.ExtendItemDigits != null)
								{
									// TryGetValue leaves 0 for a missing key, which makes the
									// difference non-positive and so adds no width.
									int itemDigit = 0;	//変更後の文字数
									this.DesignSource.ExtendItemDigits.TryGetValue(newColumnType.ExtendWidthKey, out itemDigit);
									itemDigit -= newColumnType.ExtendItemDesignDigits;	//設定データとの文字数比較

									// Example: 12 requested characters against 10 designed, with a
									// per-character width of 21, widen the column by 42.
									if (itemDigit > 0)
									{
										//拡張分の文字数を加算。
										newColumnType.Width += this.m_ExtendOneWidth * itemDigit;

										// Ver.3.1 後で項目の幅を求めるためにキーを保持
										if (!this.m_ExtendWidths.ContainsKey(newColumnType.ExtendWidthKey))
										{
											this.m_ExtendWidths.Add(newColumnType.ExtendWidthKey, this.m_ExtendOneWidth * itemDigit);
										}
									}
								}
								this.ColumnTypes.Add(newColumnType);
							}
						});

			this.ColorTypes.Clear();
			// Colour and pen types are not filtered by visibility.
			this.ColorTypes.AddRange(this.m_DesignSource.ColorTypes);

			this.PenTypes.Clear();
			this.PenTypes.AddRange(this.m_DesignSource.PenTypes);
		}

		/// <summary>
		/// アウトプット項目の座標を計算する
		/// </summary>
		private void ConvertDesignRect()
		{
			// Distinct stops an enum value that shares a number with another from being handled
			// twice.
			foreach (OutputClass outputClass in Enum.GetValues(typeof(OutputClass)).Cast<OutputClass>().Distinct())
			{
				foreach (OutputItem outputItem in GetItemCollectionSource(outputClass))
				{
					// Row-based pages filter items by their row type and column-based pages by
					// their column type.
					if ((this.Page.RowBase || !IsInvisibleColumn(outputItem.ColumnType)) &&
						(!this.Page.RowBase || !IsInvisibleRow(outputItem.RowType)))
					{
						// Scale and BodyScale are still 1 here, so the bounds are in design units,
						// except where the printer scales or a DetailsOnly page wider than the
						// paper apply.
						SetItemLocation(outputItem, outputClass);

						if (!string.IsNullOrEmpty(outputItem.ColumnType))
						{
							// The computed left and width are written back as text into the design
							// rectangle of the source clone, so the later pass starts from these
							// numbers.
							outputItem.DesignRect.Left = outputItem.Bounds.Left.ToString();
							outputItem.DesignRect.Width = outputItem.Bounds.Width.ToString();
						}

						// Vertical design values are kept when row heights will be recalculated by
						// AdjustFixRowCount.
						if (!IsReCalcRowHeight() && !string.IsNullOrEmpty(outputItem.RowType))
						{
							outputItem.DesignRect.Top = outputItem.Bounds.Top.ToString();
							outputItem.DesignRect.Height = outputItem.Bounds.Height.ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// Outputitemを複製する
		/// </summary>
		private void CloneOutputItemSource()
		{
			// Clearing first keeps items from an earlier run from piling up.
			this.m_HeaderSourceItems.Clear();
			this.m_BodySourceItems.Clear();
			this.m_FooterSourceItems.Clear();
			this.m_GlobalSourceItems.Clear();

			this.DesignSource.HeaderItems.ForEach(
						delegate(OutputItem outputItem)
						{
							OutputItem item = (OutputItem)outputItem.Clone();
							this.m_HeaderSourceItems.Add(item);
						});

			this.DesignSource.BodyItems.ForEach(
						delegate(OutputItem outputItem)
						{
							OutputItem item = (OutputItem)outputItem.Clone();
							this.m_BodySourceItems.Add(item);
						});

			this.DesignSource.FooterItems.ForEach(
						delegate(OutputItem outputItem)
						{
							OutputItem item = (OutputItem)outputItem.Clone();
							this.m_FooterSourceItems.Add(item);
						});

			this.DesignSource.GlobalItems.ForEach(
						delegate(OutputItem outputItem)
						{
							OutputItem item = (OutputItem)outputItem.Clone();
							this.m_GlobalSourceItems.Add(item);
						});
		}

		/// <summary>
		/// 指定したアウトプットエレメント順にアウトプット項目のコレクションを返す
		/// </summary>
		/// <param name="outputClass">アウトプットエレメント</param>
		/// <returns>アウトプットエレメント順のアウトプット項目のコレクション</returns>
		public OutputItemCollection GetItemCollectionSource(OutputClass outputClass)
		{
			// Returns the working clones of the design items made by CloneOutputItemSource, not
			// the final scaled output.
			switch (outputClass)
			{
				case OutputClass.Header:
					return this.m_HeaderSourceItems;
				case OutputClass.Body:
					return this.m_BodySourceItems;
				case OutputClass.Footer:
					return this.m_FooterSourceItems;
				case OutputClass.Global:
					return this.m_GlobalSourceItems;
				default:
					return null;
			}
		}

		/// <summary>
		/// 本番機用のプリンタ設定におけるスケールを求める
		/// </summary>
		private void CalcFormalPrintScale()
		{
			// Each scale turns the space settings into a factor slightly above 1, so a positive
			// space value enlarges the layout.
			float paperWidth = this.PaperWidth;
			float paperHeight = this.PaperHeight;

			if (paperWidth != 0 && paperHeight != 0)
			{
				//縦横スペースの余白を設定（内部単位）
				float defaultHSpace, defaultVSpace;
				if (this.Page.GraphicsUnit == GraphicsUnit.Document)
				{
					// Large document-unit paper adds 6 units per space step; example: width 2000
					// with SpaceHorizonal 10 gives (2000 + 60) / 2000 = 1.03.
					if (1800 < paperWidth && 2800 < paperHeight)
					{
						defaultHSpace = 6;
						defaultVSpace = 6;
						this.m_FormalPrintHorizonalScale = (paperWidth + (defaultHSpace * this.SpaceHorizonal)) / paperWidth;
						this.m_FormalPrintVerticalScale = (paperHeight + (defaultVSpace * this.SpaceVertical)) / paperHeight;
					}
					else
					{
						// Smaller document-unit paper uses fixed steps instead: SpaceHorizonal 10
						// gives 1.01 and SpaceVertical 10 gives 1.015.
						this.m_FormalPrintHorizonalScale = 1 + (0.001f * this.SpaceHorizonal);
						this.m_FormalPrintVerticalScale = 1 + (0.0015f * this.SpaceVertical);
					}
				}
				else
				{
					// Other units add 0.25 per space step on both axes; width 210 with
					// SpaceHorizonal 4 gives 211 / 210.
					defaultHSpace = 0.25f;
					this.m_FormalPrintHorizonalScale = (paperWidth + (defaultHSpace * this.SpaceHorizonal)) / paperWidth;
					this.m_FormalPrintVerticalScale = (paperHeight + (defaultHSpace * this.SpaceVertical)) / paperHeight;
				}
			}
		}
		/// <summary>
		/// 調整倍率を算出する
		/// </summary>
		private void CalcAdjustScale()
		{
			float columnScale = 1;
			float widthScale = 0;
			float heightScale = 1;

			// A specified scale skips the whole fit, including the ColumnWidthScale multiplication
			// below.
			if (this.SpecifiedScale != 0)
			{
				this.Scale = this.SpecifiedScale;
				this.BodyScale = this.SpecifiedScale;
			}
			else
			{
				// Column widths are multiplied by ColumnWidthScale in place here, once per run,
				// before any totals are taken.
				this.ColumnTypes.ForEach(
							delegate(ColumnType columnType)
							{
								columnType.Width *= this.ColumnWidthScale;
							});

				// The automatic fit runs only for auto-sized pages that use neither the printer
				// scales nor an Excel design; otherwise the scale stays 1.
				if (this.Page.AutoSize && !this.UseFormalPrinterSettings && !this.ExcelDesign)
				{
					// The unprintable bottom strip is 30 for most units and 0.2 for millimetres.
					float paperBottomMargin = PrintDisableHeight;
					if (this.Page.GraphicsUnit == GraphicsUnit.Millimeter)
					{
						paperBottomMargin = 0.2f;
					}

					SetMinWidth();

					if (!this.Page.RowBase)
					{
						float totalColumnWidth = 0;
						this.ColumnTypes.ForEach(
									delegate(ColumnType columnType)
									{
										totalColumnWidth += columnType.Width;
									});

						// Non-fixed columns are counted once more for each repeat. Example: a
						// fixed 100 and two variable 50s with 2 repeats total 200 + 2 × 100 = 400.
						for (int i = 0; i < this.Page.RepeatColumnCount; i++)
						{
							this.ColumnTypes.ForEach(
										delegate(ColumnType columnType)
										{
											if (!columnType.Fix)
											{
												totalColumnWidth += columnType.Width;
											}
										});
						}

						// The width is never taken as less than MinWidth, or 1000 in document
						// units and 10 otherwise when MinWidth is 0, so narrow designs are not
						// blown up too far.
						if (this.Page.GraphicsUnit == GraphicsUnit.Document)
						{
							// Ver.5.3 最小の用紙サイズだと横に広がる印刷が行われる
							totalColumnWidth = Math.Max(totalColumnWidth, (this.Page.MinWidth == 0) ? 1000 : this.Page.MinWidth);
						}
						else
						{
							totalColumnWidth = Math.Max(totalColumnWidth, (this.Page.MinWidth == 0) ? 10 : this.Page.MinWidth);
						}

						widthScale = this.PaperWidth / totalColumnWidth;

						float maxRowHeight = 0;
						float baseRowHeight = 0;
						this.RowTypes.ForEach(
									delegate(RowType rowType)
									{
										// The caption row is left out; the default row sets the
										// base height, and the tallest row is kept as a fallback.
										if (rowType.TypeName != "Caption")
										{
											if (rowType.Default)
											{
												baseRowHeight = rowType.Height;
											}

											// Ver.3.1
											maxRowHeight = Math.Max(maxRowHeight, rowType.Height);
										}
									});

						// Ver.3.0 基準行の高さが0の場合、最大の高さを基準行の高さとする
						if (baseRowHeight == 0)
						{
							baseRowHeight = maxRowHeight;
						}

						// When every non-caption row has height 0, the height scale stays 1.
						if (baseRowHeight != 0)
						{
							// All and PageWidth share the usable height among the header, footer
							// and one base row; other styles keep the header and footer as they
							// are and fit the base row into what is left. Example: paper 1000,
							// margin 30, header 200, footer 100, row 50 give 970 / 350 ≈ 2.77 or
							// 670 / 50 = 13.4.
							if ((this.Page.AutoSizeStyle == AutoSizeStyle.All) ||
								(this.Page.AutoSizeStyle == AutoSizeStyle.PageWidth))
							{
								heightScale = (this.PaperHeight - paperBottomMargin) / (baseRowHeight + this.Page.HeaderHeight + this.Page.FooterHeight);
							}
							else
							{
								//項目が横に収まっているか出力するため、基準行のみで高さを考慮する
								heightScale = (this.PaperHeight - this.Page.HeaderHeight - this.Page.FooterHeight - paperBottomMargin) / baseRowHeight;
								// When the header, footer and margin take the whole page, the
								// scale falls back to paper height over the sum of all four parts.
								if (heightScale <= 0)
								{
									//基準行の高さが考慮されているため駄目だったら、初期の計算をする
									heightScale = this.PaperHeight / (this.Page.HeaderHeight
															   + this.Page.FooterHeight
															   + paperBottomMargin
															   + baseRowHeight);    // Ver.3.0
								}
							}
						}

						// The smaller factor is used so the layout fits both across and down.
						columnScale = Math.Min(widthScale, heightScale);
					}
					else
					{
						// Ver.3.1 全て固定列の場合、幅の倍率を求める
						if (this.ColumnTypes.FindIndex(delegate(ColumnType column) { return column.Fix == false; }) == -1)
						{
							float totalColumnWidth = 0;
							this.ColumnTypes.ForEach(
										delegate(ColumnType columnType)
										{
											totalColumnWidth += columnType.Width;
										});

							if (this.Page.GraphicsUnit == GraphicsUnit.Document)
							{
								// Ver.5.3 最小の用紙サイズだと横に広がる印刷が行われる
								totalColumnWidth = Math.Max(totalColumnWidth, (this.Page.MinWidth == 0) ? 1000 : this.Page.MinWidth);
							}
							else
							{
								totalColumnWidth = Math.Max(totalColumnWidth, (this.Page.MinWidth == 0) ? 10 : this.Page.MinWidth);
							}

							widthScale = this.PaperWidth / totalColumnWidth;
						}

						float totalHeight = 0;
						this.RowTypes.ForEach(
									delegate(RowType rowType)
									{
										// All rows count here, the caption included, each
										// multiplied by RowHeightScale.
										totalHeight += rowType.Height * this.RowHeightScale;
									});

						if ((this.Page.AutoSizeStyle == AutoSizeStyle.All) ||
							(this.Page.AutoSizeStyle == AutoSizeStyle.PageWidth))
						{
							totalHeight += this.Page.HeaderHeight + this.Page.FooterHeight;
							heightScale = (this.PaperHeight - paperBottomMargin) / totalHeight;
						}
						else
						{
							heightScale = (this.PaperHeight - this.Page.HeaderHeight - this.Page.FooterHeight - paperBottomMargin) / totalHeight;
						}

						if (widthScale == 0)
						{
							columnScale = heightScale;
						}
						else
						{
							columnScale = Math.Min(widthScale, heightScale);
						}
					}

					// 指定された最大倍率を超えたら、超えないようにする
					if (100 <= this.Page.Magnification && (this.Page.Magnification / 100.0F < columnScale))
					{
						columnScale = this.Page.Magnification / 100.0F;
					}

					// When document-unit output shrinks, the line interval and any non-zero side
					// padding shrink too, cut to whole units. Example: interval 10 at scale 0.6
					// loses 4 and becomes 6, and padding 30 becomes 18.
					if (this.Page.GraphicsUnit == GraphicsUnit.Document)
					{
						if (columnScale < 1)
						{
							float defaultSpace = this.Page.LineInterval * (1 - columnScale);
							this.Page.LineInterval -= (int)defaultSpace;

							if (this.Page.Padding.Left != 0)
							{
								float defaultMargin = this.Page.Padding.Left * (1 - columnScale);
								this.Page.Padding.Left -= (int)defaultMargin;
								// The padding is kept above the line interval.
								if (this.Page.Padding.Left <= this.Page.LineInterval)
								{
									this.Page.Padding.Left = this.Page.LineInterval + 1;
								}
							}

							if (this.Page.Padding.Right != 0)
							{
								float defaultMargin = this.Page.Padding.Right * (1 - columnScale);
								this.Page.Padding.Right -= (int)defaultMargin;
								if (this.Page.Padding.Right <= this.Page.LineInterval)
								{
									this.Page.Padding.Right = this.Page.LineInterval + 1;
								}
							}
						}
					}
				}
				else
				{
					// Ver.3.1 縮小しないなら、デフォルトで
					columnScale = 1;
				}

				// A non-positive scale, for example when the paper height is below the bottom
				// margin, raises the paper-too-small exception.
				if (columnScale <= 0)
				{
					throw (new Exception(OutputLayout.FontCreateException));
				}

				// BodyScale starts equal to Scale; AdjustRowHeight may still change it under
				// DifferentScale.
				this.Scale = columnScale;
				this.BodyScale = columnScale;
			}
		}

		/// <summary>
		/// ページの最小値をDesign段階の値するメソッド
		/// </summary>
		private void SetMinWidth()
		{
			// Only auto-sized pages without a minimum width get one set from the design here.
			if ((this.Page.AutoSize == false) || (0 < this.Page.MinWidth))
			{
				return;
			}

			// The sum covers every design column, hidden ones included, at design width without
			// ColumnWidthScale.
			float minWidth = 0;
			this.DesignSource.ColumnTypes.ForEach(
					delegate(ColumnType column)
					{
						minWidth += column.Width;
					});

			if (this.Page.AutoSizeStyle == AutoSizeStyle.DetailsOnly)
			{
				this.Page.MinWidth = minWidth;
				return;
			}

			// Column-based pages take the design width only when some columns are hidden;
			// row-based pages of other styles leave MinWidth at 0.
			if (!this.Page.RowBase)
			{
				if (this.m_InvísibleTypeNames.Count != 0)
				{
					//頁の幅を選択されている列の幅のみにするため、設計の幅をこの値にする
					this.Page.MinWidth = minWidth;
				}
			}
		}

		/// <summary>
		/// 基本となるレイアウトを求める
		/// </summary>
		private void BaseLayout()
		{
			// Rows are scaled before columns because DifferentScale derives BodyScale from column
			// widths while scaling rows, and the row counts need the final header and footer
			// heights; the font rate uses the final Scale.
			this.AdjustRowHeight();
			this.AdjustColumnWidth();
			this.AdjustFixRowCount();
			this.SetBlockCount();
			this.CalcFontRate();
		}

		/// <summary>
		/// 行の高さを調整する
		/// </summary>
		private void AdjustRowHeight()
		{
			// Stock forms with the stock-form height style keep every row and section height
			// unchanged.
			if (this.IsStockForm && (this.Page.HeightStyle == HeightStyle.StockForm))
			{
				return;
			}

			this.RowTypes.ForEach(
						delegate(RowType rowType)
						{
							// ヘッダ行の場合
							if (rowType.Kind == RowKind.Header)
							{
								// ヘッダの高さを調整する
								float oldHeight = rowType.Height;
								// Header rows also move the page's header height by the same
								// change. Example: a 40-high header row at scale 1.5 becomes 60
								// and the header grows by 20.
								rowType.Height *= this.RowHeightScale;
								// 行を可変する場合は、行高さは変わったので、書式の高さを再計算する必要がある
								this.Page.HeaderHeight -= (oldHeight - rowType.Height);
							}
							else
							{
								// ヘッダ以外の行を調整する
								rowType.Height *= this.RowHeightScale;
							}
						});

			float captionHeight = 0;
			// The caption height is captured after RowHeightScale and before any page scaling, so
			// the style branches below can scale it separately.
			RowType rowtype = this.RowTypes.Find("Caption");
			if (rowtype != null)
			{
				captionHeight = rowtype.Height;
			}

			// The printer scale replaces the style-based scaling entirely.
			if (this.UseFormalPrinterSettings)
			{
				float scale = this.m_FormalPrintVerticalScale;

				this.Page.HeaderHeight *= scale;
				this.Page.DetailsHeight *= scale;
				this.Page.FooterHeight *= scale;
				this.RowTypes.ForEach(
							delegate(RowType rowType)
							{
								rowType.Height *= scale;
							});
			}
			else if ((this.Page.AutoSizeStyle == AutoSizeStyle.All) ||
				(this.Page.AutoSizeStyle == AutoSizeStyle.PageWidth))
			{
				this.Page.HeaderHeight *= this.Scale;
				this.Page.DetailsHeight *= this.Scale;
				this.Page.FooterHeight *= this.Scale;

				this.RowTypes.ForEach(
							delegate(RowType rowType)
							{
								rowType.Height *= this.Scale;
							});
			}
			else if (this.Page.AutoSizeStyle == AutoSizeStyle.DetailsOnly)
			{
				// 頁の最小値に満たない場合、頁の最小値を変更する 39544
				if (this.PaperWidth < this.Page.MinWidth &&
					this.Page.MinWidth != 0)
				{
					// A minimum width wider than the paper shrinks the non-caption part of the
					// header. Example: header 120 with a 20 caption, paper 800, MinWidth 1000 give
					// 100 × 0.8 + 20 = 100.
					float scale = this.PaperWidth / this.Page.MinWidth;

					this.Page.HeaderHeight = (this.Page.HeaderHeight - captionHeight) * scale + captionHeight;
				}

				this.RowTypes.ForEach(
							delegate(RowType rowType)
							{
								if (rowType.TypeName == "Caption")
								{
									// The caption row follows BodyScale, so the header grows by
									// the caption's own change.
									this.Page.HeaderHeight += (rowType.Height * (this.BodyScale - 1));
									rowType.Height *= this.BodyScale;
								}
								else
								{
									rowType.Height *= this.BodyScale;
								}
							});

				this.Page.DetailsHeight *= this.BodyScale;
			}
			else if (this.Page.AutoSizeStyle == AutoSizeStyle.DifferentScale)
			{
				//列のスケールを取得する
				float columnWidth = 0;
				// This total already includes ColumnWidthScale but not yet BodyScale, which
				// AdjustColumnWidth applies next.
				this.ColumnTypes.ForEach(delegate(ColumnType columnType) { columnWidth += columnType.Width; });

				if (this.Page.AutoSize)
				{
					// For auto-sized pages the body fills the paper width; example: columns
					// totalling 500 on paper 750 give a BodyScale of 1.5.
					this.BodyScale = this.PaperWidth / columnWidth;
				}

				// The header outside the caption and the footer use Scale; details and rows use
				// BodyScale.
				this.Page.HeaderHeight = (this.Page.HeaderHeight - captionHeight) * this.Scale + captionHeight;
				this.Page.DetailsHeight *= this.BodyScale;
				this.Page.FooterHeight *= this.Scale;

				this.RowTypes.ForEach(
							delegate(RowType rowType)
							{
								if (rowType.TypeName == "Caption")
								{
									this.Page.HeaderHeight += (rowType.Height * (this.BodyScale - 1));	// Ver.1.7 行高さ改変後、Bodyのスケールによって、ヘッダの高さも調整する
									rowType.Height *= this.BodyScale;
								}
								else
								{
									rowType.Height *= this.BodyScale;
								}
							});
			}
		}

		/// <summary>
		/// 列の幅を調整する
		/// </summary>
		private void AdjustColumnWidth()
		{
			float fixColumnWidth = 0;
			this.TotalColumnWidth = 0;
			this.VariableColumnWidth = 0;

			int fixColumnCount = 0;

			// Printer scaling is applied before BodyScale, so both factors compound.
			if (this.UseFormalPrinterSettings)
			{
				this.ColumnTypes.ForEach(
							delegate(ColumnType columnType)
							{
								columnType.Width *= this.m_FormalPrintHorizonalScale;
							});
			}

			// Widths are scaled in place and summed into the page total, split between fixed and
			// variable columns.
			this.ColumnTypes.ForEach(
						delegate(ColumnType columnType)
						{
							columnType.Width *= this.BodyScale;

							this.TotalColumnWidth += columnType.Width;
							if (columnType.Fix)
							{
								fixColumnWidth += columnType.Width;
								fixColumnCount++;
							}
							else
							{
								this.VariableColumnWidth += columnType.Width;
							}
						});

			this.VariableCount = 0;
			if (this.Page.RowBase)
			{
				if (this.VariableColumnWidth != 0)
				{
					if (this.Page.FixColumnCount == 0)
					{
						if (this.ExcelDesign)
						{
							//ページの横幅を記入するため、Excelで設計している場合、PaperWidthは１列の幅にしかならない( +1 は取り敢えず 20831)
							this.VariableCount = (short)(this.PaperWidth + 1 - fixColumnCount);
						}
						else
						{
							//可変列の個数を求める。
							this.VariableCount = 1;
							// The variable columns are repeated while another full set still fits.
							// Example: total 300 with variable 200 on paper 800 goes 500, then
							// 700, stops before 900, and gives 3.
							while (this.TotalColumnWidth + this.VariableColumnWidth < this.PaperWidth)
							{
								this.TotalColumnWidth += this.VariableColumnWidth;
								this.VariableCount++;
							}
						}
					}
					else
					{
						// A fixed column count decides the repeats as that count minus the fixed
						// columns.
						this.VariableCount = (short)(this.Page.FixColumnCount - fixColumnCount);
					}
				}
			}
			else
			{
				if (this.Page.RepeatColumnCount != 0)
				{
					// Column-based pages add the repeated variable columns to the total width.
					this.TotalColumnWidth += this.VariableColumnWidth * this.Page.RepeatColumnCount;
				}
			}

			if ((this.Page.AutoSizeStyle == AutoSizeStyle.PageWidth) &&
					(this.TotalColumnWidth != 0))
			{
				// PageWidth only ever enlarges: columns are stretched to fill the paper, capped by
				// a magnification of 100 or more, and the totals are rebuilt from the new widths.
				float scale = PaperWidth / this.TotalColumnWidth;
				if (1 < scale)
				{
					if (100 <= this.Page.Magnification && (this.Page.Magnification / 100.0F < scale))
					{
						scale = this.Page.Magnification / 100.0F;
					}

					this.TotalColumnWidth = 0;

					this.ColumnTypes.ForEach(
								delegate(ColumnType columnType)
								{
									columnType.Width *= scale;
									this.TotalColumnWidth += columnType.Width;
								});

					if (this.Page.RepeatColumnCount != 0)
					{
						this.VariableColumnWidth = 0;

						this.ColumnTypes.ForEach(
									delegate(ColumnType columnType)
									{
										if (!columnType.Fix)
										{
											this.VariableColumnWidth += columnType.Width;
										}
									});

						this.TotalColumnWidth += this.VariableColumnWidth * this.Page.RepeatColumnCount;
					}
				}
			}

			if (this.Page.AutoSize)
			{
				//39544 列の幅と頁の幅を比較し、表の幅が合わなかったら、頁の幅もそれに合わせる
				this.TotalColumnWidth = Math.Max(this.TotalColumnWidth, this.Page.MinWidth * this.Scale);
			}
		}

		/// <summary>
		/// 行数を再計算する
		/// </summary>
		private void AdjustFixRowCount()
		{
			if (!this.IsReCalcRowHeight())
			{
				return;
			}


			// The detail area is the paper height minus header and footer, rounded down to a whole
			// unit.
			float detailHeight = (float)Tool.RoundDown((decimal)(this.PaperHeight - this.Page.HeaderHeight - this.Page.FooterHeight), 0);

			RowType rowType = this.RowTypes.FindDefaultRow();
			// Counts how many default rows fit; nothing changes when more than LogicalRowCount + 1
			// fit.
			int actionRow = (int)(detailHeight / rowType.Height);
			if (actionRow <= this.Page.LogicalRowCount + 1)
			{
				// 拡大率は、基準行数に対して、実際はどのくらい行数が増えたか
				float rate = (float)actionRow / this.Page.LogicalRowCount;
				float newHeight = rate * rowType.Height;
				newHeight = (float)Tool.RoundDown((decimal)newHeight, 2);
				this.Page.BaseFont = new Font(this.Page.BaseFont.Name, this.Page.BaseFont.SizeInPoints * (float)Tool.RoundDown((decimal)rate, 2));

				foreach (RowType tmpType in this.RowTypes)
				{
					if (tmpType.Kind == RowKind.Details)
					{
						// Each detail row keeps its ratio to the default row.
						tmpType.Height = tmpType.Height / rowType.Height * newHeight;
					}
				}

				this.Page.DetailsHeight = ((newHeight * this.Page.LogicalRowCount) + this.Page.LineInterval);
			}
		}

		/// <summary>
		/// 拡大・縮小印刷をする場合、ブロック行数を設定する
		/// </summary>
		private void SetBlockCount()
		{
			// Runs only for multi-section pages that are not copies and have no fixed row count,
			// so it never overrides a count set elsewhere.
			if ((this.Page.SectionCount > 1) &&
				(this.Page.Copy == false) &&
				(this.Page.FixRowCount == 0))
			{
				float detailHeight = this.PaperHeight;

				// The paper height minus every section's header, the margins and one footer,
				// shared equally among sections. Example: 1000 − 200 − 20 − 60 − 20 = 700 over 2
				// sections is 350, so 35-high rows give 10.
				detailHeight -= (this.Page.HeaderHeight * this.Page.SectionCount) + this.Page.Margin.Top;
				detailHeight -= this.Page.FooterHeight + this.Page.Margin.Bottom;
				detailHeight /= this.Page.SectionCount;

				RowType rowType = this.RowTypes.FindDefaultRow();
				// The extra 0.1 absorbs float error just below a whole number of rows.
				this.Page.FixRowCount = (int)((detailHeight / rowType.Height) + 0.1);
			}
		}

		/// <summary>
		/// フォントのレート算出
		/// </summary>
		private void CalcFontRate()
		{
			// The rate starts at 1 so FontScale is unchanged when gradations are off.
			this.m_FontRate = 1;

			if (this.PrintFontGradations != 0)
			{
				// Uses the design's unscaled base font times Scale. Example: 10 pt at 0.8 is 8 pt,
				// 12 / 8 = 1.5 clamps to 1.24, a third of the excess is 0.08, and 2 gradations
				// give 1.16.
				float point = this.DesignSource.Page.BaseFont.SizeInPoints * this.Scale;
				float defaultPoint = 12.0f;
				float min = 1.12F;
				float max = 1.24F;
				float rate;

				// Fonts already larger than 12 points take the minimum rate of 1.12.
				if (defaultPoint < point)
				{
					rate = min;
				}
				else
				{
					rate = defaultPoint / point;
					if (rate < min)
					{
						rate = min;
					}
					else if (max < rate)
					{
						rate = max;
					}
				}

				float value = (rate - 1) / 3;

				this.m_FontRate += value * this.PrintFontGradations;
			}

		}

		/// <summary>
		/// 頁の書式情報を算出する
		/// </summary>
		private void MakeUpPage()
		{
			if ((this.Page.AutoSizeStyle == AutoSizeStyle.All) &&
				(this.Page.Frame == FrameStyle.GridAndOutline) &&
				!this.ExcelDesign)
			{
				// Auto-sized grid-and-outline pages outside Excel gain two line intervals of
				// footer height.
				this.Page.FooterHeight += this.Page.LineInterval * 2;
			}

			//フォントのサイズを変更する必要
			//36486 2003-02-24 
			float scale = this.FontScale(this.Scale);
			// FontScale already rejects a non-positive input; this also catches a result truncated
			// to 0, such as a scale of 0.015.
			if (scale <= 0)
			{
				throw (new Exception(OutputLayout.FontCreateException));
			}

			if (!string.IsNullOrEmpty(this.SpecifiedFontName))
			{
				// The size starts from the cloned page's font, which AdjustFixRowCount may already
				// have resized.
				float pointSize = this.FontPointSize(this.Page.BaseFont.SizeInPoints, scale);
				if (pointSize <= 0)
				{
					throw (new Exception(OutputLayout.FontCreateException));
				}

				this.Page.BaseFont = new Font(this.SpecifiedFontName, pointSize);
			}
			else
			{
				float pointSize = this.FontPointSize(this.Page.BaseFont.SizeInPoints, scale);
				if (pointSize <= 0)
				{
					throw (new Exception(OutputLayout.FontCreateException));
				}

				this.Page.BaseFont = new Font(this.Page.BaseFont.Name, pointSize);
			}

			// Frame pens come from the named pen types; unknown names fall back to black at width
			// 1.
			PenType outsidePenType = this.PenTypes.Find(this.Page.OuterFramePenType);
			if (outsidePenType != null)
			{
				this.Page.OuterFrameColor = outsidePenType.Color;
				this.Page.OuterFrameWidth = outsidePenType.Width;
			}
			else
			{
				this.Page.OuterFrameColor = System.Drawing.Color.Black;
				this.Page.OuterFrameWidth = 1;
			}

			PenType insidePenType = this.PenTypes.Find(this.Page.InnerFramePenType);
			if (insidePenType != null)
			{
				this.Page.InnerFrameColor = insidePenType.Color;
				this.Page.InnerFrameWidth = insidePenType.Width;
			}
			else
			{
				this.Page.InnerFrameColor = System.Drawing.Color.Black;
				this.Page.InnerFrameWidth = 1;
			}
		}

		/// <summary>
		/// アウトプット項目を求める
		/// </summary>
		private void MakeUpOutputItems()
		{
			this.HeaderItems.Clear();
			this.BodyItems.Clear();
			this.FooterItems.Clear();
			this.GlobalItems.Clear();

			// The row-based flag is read from the design's own Page here.
			bool isRowBase = this.m_DesignSource.Page.RowBase;
			OutputItemCollection temp = new OutputItemCollection();

			foreach (OutputClass outputClass in Enum.GetValues(typeof(OutputClass)).Cast<OutputClass>().Distinct())
			{
				foreach (OutputItem outputItemSource in this.GetItemCollectionSource(outputClass))
				{
					//計算は新しいオブジェクトを使用しないと、次に印刷する時、正しい計算が行えない
					OutputItem outputItem = (OutputItem)outputItemSource.Clone();

					if (!string.IsNullOrEmpty(outputItem.RowType))
					{
						float top = 0;
						// Only values that parse as numbers are scaled; other text is left as it
						// is. Example: Top "12" with RowHeightScale 1.5 becomes "18".
						if (float.TryParse(outputItem.Top, out top))
						{
							outputItem.Top = (top * this.RowHeightScale).ToString();
						}

						float height = 0;
						if (float.TryParse(outputItem.Height, out height))
						{
							outputItem.Height = (height * this.RowHeightScale).ToString();
						}
					}

					// 帳票全体の縦データ高さ倍率を調整する
					outputItem.PaddingTop *= this.RowHeightScale;
					outputItem.PaddingBottom *= this.RowHeightScale;

					//ExcelDesign時は、後でCellで算出するため、計算しない
					float left = 0;
					float width = 0;

					// Excel designs skip the extra-character widening because their positions are
					// worked out from cells later.
					if (!this.ExcelDesign)
					{
						// Ver.3.0 拡張文字数を考慮して作成
						if (!string.IsNullOrEmpty(outputItem.ExtendWidthKey) && this.m_ExtendWidths.Count != 0)
						{
							float incrementWidth = 0;		//変更後文字数と設計段階の文字数との差による幅の増加
							this.m_ExtendWidths.TryGetValue(outputItem.ExtendWidthKey, out incrementWidth);

							if (incrementWidth != 0)
							{
								// A normal item grows by the column's increment while a partner
								// item moves right by it. Example: with 42, Width "100" becomes
								// "142" and a partner's Left "300" becomes "342".
								if (!outputItem.ExtendWidthPartner)
								{
									if (float.TryParse(outputItem.Width, out width))
									{
										width += incrementWidth;
										outputItem.Width = width.ToString();
									}
								}
								else     //パートナー項目
								{
									if (float.TryParse(outputItem.Left, out left))
									{
										left += incrementWidth;
										outputItem.Left = left.ToString();
									}
								}
							}
						}
					}

					//文字の幅をスケール化
					if (float.TryParse(outputItem.Left, out left))
					{
						left *= this.ColumnWidthScale;
						outputItem.Left = left.ToString();
					}

					if (float.TryParse(outputItem.Width, out width))
					{
						width *= this.ColumnWidthScale;
						outputItem.Width = width.ToString();
					}

					//データ左右をスケール化
					if (this.ColumnWidthScale < 1)
					{
						outputItem.PaddingLeft *= this.ColumnWidthScale;
						outputItem.PaddingRight *= this.ColumnWidthScale;
					}

					if (isRowBase)
					{
						if (!this.IsInvisibleRow(outputItem.RowType))
						{
							// Row-based body items wait in a temporary list so they can be put in
							// row type order below; other classes go straight to their collection.
							if (outputClass == OutputClass.Body)
							{
								temp.Add(outputItem);
							}
							else
							{
								this.GetItemCollection(outputClass).Add(outputItem);
							}
						}
					}
					else
					{
						if (!this.IsInvisibleColumn(outputItem.ColumnType))
						{
							this.GetItemCollection(outputClass).Add(outputItem);
						}
					}
				}
			}

			// Column positions are taken from the final widths, before any item is placed.
			this.SetColumnLocation();

			if (isRowBase)
			{
				//行を昇順で格納する
				this.RowTypes.ForEach(
							delegate(RowType rowType)
							{
								temp.ForEach(
											delegate(OutputItem item)
											{
												// Body items whose row type matches no entry in
												// RowTypes are not added.
												if (item.RowType == rowType.TypeName)
												{
													this.BodyItems.Add((OutputItem)item.Clone());
												}
											});
							});
			}

			foreach (OutputClass outputClass in Enum.GetValues(typeof(OutputClass)).Cast<OutputClass>().Distinct())
			{
				this.GetItemCollection(outputClass).ForEach(
							delegate(OutputItem outputItem)
							{
								// This pass places each item with the final scales and then
								// applies fonts, pens and colours.
								this.SetOutputItem(outputItem, outputClass);
							});
			}
		}

		/// <summary>
		/// 外枠格子罫線の場合、頁の外の線が重なるので、ずらすように調整する
		/// </summary>
		private void ExcelOuterLine()
		{
			// Only grid-and-outline frames are adjusted.
			if (this.Page.Frame != FrameStyle.GridAndOutline)
			{
				return;
			}

			//始まりの列名と終わり列名を求める
			string startColumn = this.ColumnTypes[0].TypeName;
			string endColumn = this.ColumnTypes[this.ColumnTypes.Count - 1].TypeName;

			//ヘッダ
			this.HeaderItems.ForEach(
						delegate(OutputItem item)
						{
							// Single outer lines on the caption top and the first and last columns
							// become DoubleInner.
							if ((item.RowType == "Caption") && (item.BorderTop == LineStyle.Single))
							{
								item.BorderTop = LineStyle.DoubleInner;
							}

							if ((item.ColumnType == startColumn) && (item.BorderLeft == LineStyle.Single))
							{
								item.BorderLeft = LineStyle.DoubleInner;
							}

							if ((item.ColumnType == endColumn) && (item.BorderRight == LineStyle.Single))
							{
								item.BorderRight = LineStyle.DoubleInner;
							}

							//列結合している場合
							if (item.BorderRight == LineStyle.Single)
							{
								if (item.Bounds.Width != 1)
								{
									// Treating the width as a column span, an item that reaches
									// the last column also gets the outer line; example: 6
									// columns, an item at index 3 spanning 3 ends at 6.
									if (this.ColumnTypes.FindIndex(item.ColumnType) + item.Bounds.Width == this.ColumnTypes.Count)
									{
										item.BorderRight = LineStyle.DoubleInner;
									}
								}
							}
						});

			//ボディ
			this.BodyItems.ForEach(
						delegate(OutputItem item)
						{
							// The body gets the same left, right and span checks as the header,
							// without the caption top.
							if ((item.ColumnType == startColumn) && (item.BorderLeft == LineStyle.Single))
							{
								item.BorderLeft = LineStyle.DoubleInner;
							}

							if ((item.ColumnType == endColumn) && (item.BorderRight == LineStyle.Single))
							{
								item.BorderRight = LineStyle.DoubleInner;
							}

							//列結合している場合
							if (item.BorderRight == LineStyle.Single)
							{
								if (item.Bounds.Width != 1)
								{
									if (this.ColumnTypes.FindIndex(item.ColumnType) + item.Bounds.Width == this.ColumnTypes.Count)
									{
										item.BorderRight = LineStyle.DoubleInner;
									}
								}
							}
						});
		}

		/// <summary>
		/// 不可視列かを判断する
		/// </summary>
		/// <param name="columnName">列名</param>
		/// <returns>真偽</returns>
		private bool IsInvisibleColumn(string columnName)
		{
			// Applies whatever the page orientation; a null list means nothing is hidden.
			return ((this.m_InvísibleTypeNames != null) && (this.m_InvísibleTypeNames.Contains(columnName)));
		}

		/// <summary>
		/// 不可視行かを判断する
		/// </summary>
		/// <param name="rowName">行名</param>
		/// <returns>真偽</returns>
		private bool IsInvisibleRow(string rowName)
		{
			// Rows count as hidden only in row-based pages.
			return ((this.m_InvísibleTypeNames != null) && (this.Page.RowBase) && (this.m_InvísibleTypeNames.Contains(rowName)));
		}

		/// <summary>
		/// 列の出力位置を格納する
		/// </summary>
		private void SetColumnLocation()
		{
			// Each column starts where the previous ones end, a running sum of widths; example:
			// widths 100 and 150 start at 0 and 100.
			m_ColumnLocations.Clear();
			float startX = 0;
			foreach (ColumnType columnType in ColumnTypes)
			{
				ColumnLocation loc;
				loc.name = columnType.TypeName;
				loc.startX = startX;
				startX += columnType.Width;

				m_ColumnLocations.Add(loc);
			}
		}

		/// <summary>
		/// 帳票項目の位置、フォント、ペン、色を設定する
		/// </summary>
		/// <param name="outputItem">帳票項目</param>
		/// <param name="outputClass">アウトプットエレメント</param>
		private void SetOutputItem(OutputItem outputItem, OutputClass outputClass)
		{
			// Placement runs first, then font, pen and colour settings.
			this.SetItemLocation(outputItem, outputClass);
			this.SetItemFont(outputItem, outputClass);
			this.SetItemPenType(outputItem);
			this.SetItemColor(outputItem);
		}

		/// <summary>
		/// 帳票項の出力位置を算出する
		/// </summary>
		/// <param name="outputItem">帳票項目</param>
		/// <param name="outputClass">アウトプットエレメント</param>
		private void SetItemLocation(OutputItem outputItem, OutputClass outputClass)
		{
			//倍率を考慮しない位置を算出する
			float width = 0;
			float height = 0;

			// An item without a column spans the page: the column count for Excel designs, the
			// paper width for row-based pages, and the total column width for column-based pages.
			if (string.IsNullOrEmpty(outputItem.ColumnType))
			{
				if (this.ExcelDesign)
				{
					width = (this.Page.FixColumnCount != 0) ? (this.Page.FixColumnCount) : this.ColumnTypes.Count;
				}
				else
				{
					if (this.Page.RowBase)
					{
						width = this.PaperWidth;
					}
					else
					{
						width = this.TotalColumnWidth;
					}
				}
			}
			else
			{
				width = this.ColumnTypes[outputItem.ColumnType].Width;
			}

			// Header items take the caption row height or the whole header height, footer items
			// the footer height, body items their own row or the default row; global items get
			// height 0.
			if (outputClass == OutputClass.Header)
			{
				if (outputItem.RowType == "Caption")
				{
					height = this.RowTypes["Caption"].Height;
				}
				else
				{
					height = this.Page.HeaderHeight;
				}
			}
			else if (outputClass == OutputClass.Footer)
			{
				height = this.Page.FooterHeight;
			}
			else if (outputClass == OutputClass.Body)
			{
				if (string.IsNullOrEmpty(outputItem.RowType))
				{
					height = this.RowTypes.FindDefaultRow().Height;
				}
				else
				{
					height = this.RowTypes[outputItem.RowType].Height;
				}
			}

			//スケール化の設定を行う
			float widthScale;
			float heightScale;
			if (this.UseFormalPrinterSettings)
			{
				widthScale = this.m_FormalPrintHorizonalScale;
				heightScale = this.m_FormalPrintVerticalScale;
			}
			else
			{
				float newScale = 1;
				// All and PageWidth use Scale; DifferentScale uses BodyScale for body items and
				// the caption.
				switch (this.Page.AutoSizeStyle)
				{
					case AutoSizeStyle.All:
					case AutoSizeStyle.PageWidth:
						newScale = this.Scale;
						break;
					case AutoSizeStyle.DetailsOnly:
						//帳票項目が列情報を持っていたら、スケールを変更する
						if (!string.IsNullOrEmpty(outputItem.ColumnType))
						{
							//明細のみ拡大->列の拡大： 頁幅を超えた場合、超えない限度になる
							newScale = this.Scale;
						}
						else
						{
							//頁の最小幅が用紙の横幅を超えているかのチェック
							if ((this.PaperWidth < this.Page.MinWidth) &&
								(this.Page.MinWidth != 0))
							{
								//印刷可能範囲（用紙の横幅）を超えた場合
								newScale = this.PaperWidth / this.Page.MinWidth;
								width = this.PaperWidth;
							}
						}
						break;
					case AutoSizeStyle.DifferentScale:
						if ((outputClass == OutputClass.Body) ||
							(outputItem.RowType == "Caption"))
						{
							//明細部と同じ倍率にする
							newScale = this.BodyScale;
						}
						else
						{
							newScale = this.Scale;
						}
						break;
				}
				widthScale = newScale;
				heightScale = newScale;
			}

			// Ver.5.0  AdjustRowHeight()の帳票高さ変更場合の対応
			if (this.IsStockForm && (this.Page.HeightStyle == HeightStyle.StockForm))
			{
				// Stock forms keep their designed vertical size.
				heightScale = 1.0F;
			}

			// Ver.3.2 Excel帳票仕様対応
			if (this.ExcelDesign)
			{
				RectangleF cellRect = outputItem.DesignRect.GetCellRect(width, height, widthScale, heightScale);
				// Excel bounds are truncated to whole units.
				outputItem.Bounds = new RectangleF((int)cellRect.Left, (int)cellRect.Top, (int)cellRect.Width, (int)cellRect.Height);
			}
			else
			{
				// Ver.1.6 PaddingValue は Scale の影響をうけているので修正
				outputItem.PaddingLeft *= widthScale;
				outputItem.PaddingTop *= heightScale;
				outputItem.PaddingRight *= widthScale;
				outputItem.PaddingBottom *= heightScale;

				// Ver.1.6 OCR枠の幅
				outputItem.OCRFirstBoxWidth *= widthScale;
				outputItem.OCRBoxWidth *= widthScale;

				outputItem.Bounds = outputItem.DesignRect.GetCellRect(width, height, widthScale, heightScale);
			}
		}

		/// <summary>
		/// 帳票項目のフォント設定を行う
		/// </summary>
		/// <param name="outputItem">帳票項目</param>
		/// <param name="outputClass">アウトプットエレメント</param>
		private void SetItemFont(OutputItem outputItem, OutputClass outputClass)
		{
			// Body items use BodyScale and all others use Scale.
			float scale = (outputClass == OutputClass.Body) ? this.BodyScale : this.Scale;

			// A specified font name replaces every item's font; otherwise an item without a font
			// takes the page font name.
			if (!string.IsNullOrEmpty(this.SpecifiedFontName))
			{
				outputItem.FontName = this.SpecifiedFontName;
			}
			else if (string.IsNullOrEmpty(outputItem.FontName))
			{
				outputItem.FontName = this.Page.BaseFont.Name;
			}

			switch (this.Page.AutoSizeStyle)
			{
				case AutoSizeStyle.All:
				case AutoSizeStyle.DifferentScale:
				case AutoSizeStyle.PageWidth:
					// Items without a size take the already scaled page font; others are scaled by
					// FontScale and cut to 0.1 pt.
					outputItem.FontSize = (outputItem.FontSize == 0) ? this.Page.BaseFont.Size : FontPointSize(outputItem.FontSize, FontScale(scale));
					break;
				case AutoSizeStyle.DetailsOnly:
					// Page-wide items on DetailsOnly pages keep the design's unscaled font size
					// when none is set and are not scaled otherwise.
					if (string.IsNullOrEmpty(outputItem.ColumnType))
					{
						//頁帳票項目にフォントサイズが設定されていない場合、
						//元の設計書のフォントサイズを使用する
						if (outputItem.FontSize == 0)
						{
							outputItem.FontSize = this.DesignSource.Page.BaseFont.Size;
						}
					}
					else
					{
						if (outputItem.FontSize == 0)
						{
							//スケール済みの基準フォントサイズを使用する
							outputItem.FontSize = this.Page.BaseFont.Size;
						}
						else
						{
							//項目のフォントサイズにスケールを掛ける
							outputItem.FontSize = this.FontPointSize(outputItem.FontSize, this.FontScale(scale));
						}
					}
					break;
			}
		}

		/// <summary>
		/// 帳票項目のペン設定を行う
		/// </summary>
		/// <param name="outputItem">帳票項目</param>
		private void SetItemPenType(OutputItem outputItem)
		{
			PenType penType;

			//ペンタイプの設定
			if (!string.IsNullOrEmpty(outputItem.PenType))
			{
				penType = PenTypes.Find(outputItem.PenType);
				if (penType != null)
				{
					outputItem.Pen.DefaultColor = penType.Color;
					outputItem.Pen.DefaultStyle = penType.DashStyle;
					outputItem.Pen.DefaultThick = penType.Width;
				}
			}

			//ここから、4面それぞれにペンタイプを設定
			if (!string.IsNullOrEmpty(outputItem.PenTypeLeft))
			{
				penType = PenTypes.Find(outputItem.PenTypeLeft);
				if (penType != null)
				{
					outputItem.Pen.LeftColor = penType.Color;
					outputItem.Pen.LeftStyle = penType.DashStyle;
					outputItem.Pen.LeftThick = penType.Width;
				}
			}

			if (!string.IsNullOrEmpty(outputItem.PenTypeTop))
			{
				penType = PenTypes.Find(outputItem.PenTypeTop);
				if (penType != null)
				{
					outputItem.Pen.TopColor = penType.Color;
					outputItem.Pen.TopStyle = penType.DashStyle;
					outputItem.Pen.TopThick = penType.Width;
				}
			}

			if (!string.IsNullOrEmpty(outputItem.PenTypeRight))
			{
				penType = PenTypes.Find(outputItem.PenTypeRight);
				if (penType != null)
				{
					outputItem.Pen.RightColor = penType.Color;
					outputItem.Pen.RightStyle = penType.DashStyle;
					outputItem.Pen.RightThick = penType.Width;
				}
			}

			if (!string.IsNullOrEmpty(outputItem.PenTypeBottom))
			{
				penType = PenTypes.Find(outputItem.PenTypeBottom);
				if (penType != null)
				{
					outputItem.Pen.BottomColor = penType.Color;
					outputItem.Pen.BottomStyle = penType.DashStyle;
					outputItem.Pen.BottomThick = penType.Width;
				}
			}
		}

		/// <summary>
		/// 帳票項目の色設定を行う
		/// </summary>
		/// <param name="outputItem">帳票項目</param>
		private void SetItemColor(OutputItem outputItem)
		{
			ColorType colortype;

			//色タイプの設定
			if (!string.IsNullOrEmpty(outputItem.ColorType))
			{
				colortype = ColorTypes.Find(outputItem.ColorType);
				if (colortype != null)
				{
					outputItem.ForeColor = colortype.ForeColor;
					outputItem.BackColor = colortype.BackColor;
					outputItem.HatchColor = colortype.HatchColor;
					outputItem.HatchStyle = colortype.HatchStyle;
					outputItem.UseHatchBrush = colortype.UseHatchBrush;
				}
			}

			//-の色タイプの設定
			if (!string.IsNullOrEmpty(outputItem.MinusValueColorType))
			{
				colortype = ColorTypes.Find(outputItem.MinusValueColorType);
				if (colortype != null)
				{
					outputItem.MinusValueColor = colortype.ForeColor;
				}
			}
		}

		/// <summary>
		/// 指定された列名のｘ座標を調べて検索する
		/// </summary>
		/// <param name="columnName">調べる列の名前</param>
		/// <returns>Ｘ座標</returns>
		public float GetColumnLeft(string columnName)
		{
			float left = 0;

			// An unknown column name gives 0, the same as the first column.
			foreach (ColumnLocation loc in this.m_ColumnLocations)
			{
				if (loc.name == columnName)
				{
					left = loc.startX;
					break;
				}
			}

			return left;
		}

		/// <summary>
		/// フォントの縮小を考慮する場合、スケールを変更する
		/// フォント設定倍率(0.01 きざみ)
		/// </summary>
		/// <param name="scale">スケール化の倍率</param>
		/// <returns>フォントスケール</returns>
		private float FontScale(float scale)
		{
			//フォントのサイズを変更する必要がある
			//36486 2003-02-24 
			if (scale <= 0)
			{
				throw (new Exception(OutputLayout.FontCreateException));
			}

			// Rounds the scale down to hundredths with an extra step down, so fonts end slightly
			// smaller than the layout: 0.8 gives 0.78 and 1.5 gives 1.49, before the font rate is
			// applied.
			float rate = 0;
			if (scale == 1)
			{
				rate = 1;
			}
			else if (scale < 1)
			{
				rate = (int)((scale - 0.02) * 100) / 100.0f;
			}
			else
			{
				rate = (int)((scale - 0.01) * 100) / 100.0f;
			}

			//フォント縮小される設定
			rate *= this.m_FontRate;

			return rate;
		}

		/// <summary>
		/// 倍率に応じたフォントの大きさを取得する
		/// </summary>
		/// <param name="point">大きさ</param>
		/// <param name="scale">倍率</param>
		/// <returns>フォントの大きさ</returns>
		private float FontPointSize(float point, float scale)
		{
			// Truncates the scaled size to 0.1 pt; example: 10.5 pt at 0.78 is 8.19 and becomes
			// 8.1.
			return (int)(point * scale * 10) / 10.0f;
		}

		#endregion
	}
}
