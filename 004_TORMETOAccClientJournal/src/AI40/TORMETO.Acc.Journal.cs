/*
 * Part of the journal form that sets up and fills a two-pane screen: an upper list (ViewList) with
 * one row per deal record, and a lower slip table (TableDenp) for the selected record's details.
 * InitializeControlsCore reads the visible deal item settings in Priority order and passes them to
 * InitializeView. InitializeView builds the list's header and body columns in the same order, then
 * prepares the lower table, and the control sizes the splitter panes around the result. After a
 * load, FinishSetting creates a row per header record, sets each transfer checkbox from the
 * document and counts checked rows in m_CheckCount; ClearData resets that count and the status
 * text. ChangeBuGroup and ReflectBuGroup switch and show the business group, except under the
 * Psc20 app id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AI40
{
	public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
	{
		#region 事業グループ切替
		/// <summary>
		/// 事業グループ切替
		/// </summary>
		public void ChangeBuGroup(IClientProcess clientInfo, IReferenceMaster referenceMaster)
		{
			// Switching business group is refused outright for the Psc20 app id, so callers must
			// keep the menu command hidden there (InitializeControlsCore shows it only for Ssc20).
			if (ApplicationConfig.AppId == InputSlipSoftId.Psc20.ToString())
			{
				throw AccExceptionFactory.CreateInvalidOperationException("AppId");
			}
			// When OtherBelongingBase is set, the user must first confirm the question and then
			// accept the settings dialog. Declining either one returns before anything on screen
			// changes.
			if (this.Controller.Condition.DealDataCondition.OtherBelongingBase)
			{
				if (!TormetoMessageBox.ShowQuestion(this, MainForm.UndoInputSlipMessage, this.Controller.ClientInfo.Caption, false))
				{
					return;
				}
				if (!this.Controller.ShowBuGroupSettingDialog(this, clientInfo, referenceMaster))
				{
					return;
				}
				// After a successful switch, every cached lower-table row list is dropped by
				// replacing the dictionary, so no slip data from the old group can be shown again.
				this.ViewList.Focus();
				//下段(明細情報)のリストをすべて削除
				this.Controller.InputSlipDataListDictionary = new Dictionary<int, List<BEDealReceivedJournal>>();
			}
			else
			{
				// Without OtherBelongingBase there is no confirmation; only a cancelled dialog
				// stops the switch.
				if (!this.Controller.ShowBuGroupSettingDialog(this, clientInfo, referenceMaster))
				{
					return;
				}
			}
			// Both branches end here, so the list's selection handling is rerun and the lower
			// table is emptied and rebuilt for the new group.
			this.SelectedAreaChangedViewList(false);
			//下段(明細情報)のリストをすべて削除
			ClearTableDenpContainer();

			//下段(明細情報)テーブルを作成する
			FinishTableDenp();
		}
		#endregion

		#region 使用事業グループの反映
		/// <summary>
		/// 使用事業グループの反映
		/// </summary>
		private void ReflectBuGroup(IReferenceMaster referenceMaster)
		{
			// Under Psc20 the attached-group text is left as it is, matching ChangeBuGroup's
			// refusal for that app id.
			if (ApplicationConfig.AppId == InputSlipSoftId.Psc20.ToString())
			{
				return;
			}

			// The master, its log-on user, its manager list and its group list must all be
			// non-null before the lookups below.
			ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, new object[]
			{
				referenceMaster,
				referenceMaster.LogOnUser,
				referenceMaster.Mgrs,
				referenceMaster.BuGroups
			});
			// Resolves the log-on user's manager by MgrId. The second argument is false here,
			// while InitializeMgr passes true.
			BEMgr logOnUserMgr = this.Controller.JournalMasters.GetMgr(referenceMaster.LogOnUser.MgrId, false);
			// FirstOrDefault yields null when no group matches the user's BuGroupId, so the text
			// helper receives null in that case.
			BEBuGroup logOnUserBuGroup = referenceMaster.BuGroups.FirstOrDefault((BEBuGroup target) => target.Id == referenceMaster.LogOnUser.BuGroupId);

			// The combined manager and group text goes into slot 0 of CalculateInfo.
			CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnUserMgr, logOnUserBuGroup));

		}
		#endregion

		#region 画面制御

		/// <summary>
		/// 一覧表示の初期化
		/// </summary>
		private void InitializeViewList(List<BEDealItemSetting> beDealItems)
		{
			// Default row colours go on first, then header columns, then body columns. Header and
			// body are built from the same item list, so their column order matches one to one.
			this.InitializeViewListBase();

			this.InitializeViewListHeader(beDealItems);

			this.InitializeViewListBody(beDealItems);

			// 証憑・転送列のビットマップ表示用
			this.ViewList.CellIamgeList = new ImageList();
			// Icons for the repeat and voucher image cells are drawn from this 20x20, 32-bit image
			// list.
			this.ViewList.CellIamgeList.ImageSize = new Size(20, 20);
			this.ViewList.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
			// CreateImageList is outside this file; its image order decides which icon an index in
			// an image cell refers to.
			this.ViewList.CellIamgeList.Images.AddRange(CreateImageList().ToArray());

			//データの列数が8列を超える（画面上可視表示が無理）の場合
			if (this.ViewList.BodyColumns.Count > 8)
			{
				// The body always has four fixed columns plus one per deal item. For example, six
				// visible items give 10 columns, which is more than 8, so the first 8 are fixed.
				this.ViewList.FixBeginColumnCount = 8;
			}

			// Redraws once after all columns, styles and images are in place.
			this.ViewList.UpdateView();
		}

		/// <summary>
		/// Sets the header colours and the normal and alternate body row colours. Every column
		/// created later inherits these unless its own cell sets a style.
		/// </summary>
		private void InitializeViewListBase()
		{
			this.ViewList.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
			this.ViewList.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
			this.ViewList.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
			this.ViewList.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
			this.ViewList.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.ReportRowAltForeColor;
			this.ViewList.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.ReportRowAltBackColor;
		}

		/// <summary>
		/// Adds four fixed caption columns (check, repeat, voucher, state) with widths from
		/// CellWidths. It then adds one caption column per visible deal item, named by
		/// DealDataColName and captioned with the item's Name.
		/// </summary>
		private void InitializeViewListHeader(List<BEDealItemSetting> beDealItems)
		{
			TormetoColumn column = null;
			float checkBoxWidth = CellWidths.CheckBox;
			float certificateWidth = CellWidths.Vouncher;

			column = new TormetoColumn("ListCheckBox", checkBoxWidth);
			column.Cells.Add(this.CreateCaptionCell("転送"));
			this.ViewList.HeadColumns.Add(column);

			column = new TormetoColumn("ListColumnRepeat", checkBoxWidth);
			column.Cells.Add(this.CreateCaptionCell("重複"));
			this.ViewList.HeadColumns.Add(column);

			column = new TormetoColumn("ListColumnVouncher", certificateWidth);
			column.Cells.Add(this.CreateCaptionCell("証憑"));
			this.ViewList.HeadColumns.Add(column);

			float stateWidth = CellWidths.State;
			column = new TormetoColumn("ListColumnState", stateWidth);
			column.Cells.Add(this.CreateCaptionCell("状態"));
			this.ViewList.HeadColumns.Add(column);

			Dictionary<string, float> columnWidthDictionary = CreateColumnWidthDictionary();

			beDealItems.ForEach(
			(BEDealItemSetting dealItem) =>
			{
				float width = 0f;
				// TryGetValue sets width to 0 when the column name is missing from the width
				// table, so an unknown item gets a zero-width column rather than an exception.
				columnWidthDictionary.TryGetValue(dealItem.DealDataColName, out width);
				column = new TormetoColumn(dealItem.DealDataColName, width);
				// Only the Customer column can be resized by the user. The body builds a matching
				// resizable column for it.
				column.CanResize = dealItem.DealDataColName.Equals("Customer");
				column.Cells.Add(this.CreateCaptionCell(dealItem.Name));
				this.ViewList.HeadColumns.Add(column);
			});
		}
		/// <summary>
		/// ビューリストの本体部を初期化する
		/// </summary>
		private void InitializeViewListBody(List<BEDealItemSetting> beDealItems)
		{
			// Mirrors InitializeViewListHeader column for column, but creates data cells instead
			// of captions. Cell names are "Cell" plus DealDataColName, and row code addresses
			// cells by these names.
			TormetoColumn column = null;
			TormetoCell cell = null;
			float checkBoxWidth = CellWidths.CheckBox;
			float certificateWidth = CellWidths.Vouncher;

			column = new TormetoColumn("ListCheckBox", checkBoxWidth);
			column.Cells.Add(this.CreateCheckBoxCell());
			this.ViewList.BodyColumns.Add(column);

			// The repeat column is only as wide as the check column, but its image cell is sized
			// with CellWidths.Repeat.
			column = new TormetoColumn("ListColumnRepeat", checkBoxWidth);
			cell = this.CreateImageCell("CellRepeat", CellWidths.Repeat);
			cell.CellStyle.Alignment = StringAlignment.Center;
			column.Cells.Add(cell);
			this.ViewList.BodyColumns.Add(column);

			column = new TormetoColumn("ListColumnVouncher", certificateWidth);
			cell = this.CreateImageCell("CellVouncher", CellWidths.Vouncher);
			column.Cells.Add(cell);
			this.ViewList.BodyColumns.Add(column);

			float stateWidth = CellWidths.State;
			column = new TormetoColumn("ListColumnState", stateWidth);
			cell = CreateSimpleTextCell("CellState", stateWidth);
			cell.CellStyle.Alignment = StringAlignment.Center;
			column.Cells.Add(cell);
			this.ViewList.BodyColumns.Add(column);

			Dictionary<string, float> columnWidthDictionary = CreateColumnWidthDictionary();

			beDealItems.ForEach
			(
				(BEDealItemSetting dealItem) =>
				{
					float width = 0f;
					//汎用取引先は特殊で、「有効モード（有効、無効）」が存在する。
					if (dealItem.DealDataColName.Equals("Customer"))
					{
						columnWidthDictionary.TryGetValue(dealItem.DealDataColName, out width);
						column = new TormetoColumn("ListColumnCustomer", width);
						column.CanResize = true;

						cell = this.CreateSimpleTextCell("Cell" + dealItem.DealDataColName, width);
						cell.CanResize = true;
						cell.CellStyle.Anchor = (CellAnchorStyles.Left | CellAnchorStyles.Right);
						cell.TextWrap = true;
						cell.TextWrapLength = 0;//列幅に併せる

						cell.ToolTipVisible = true;
						cell.ToolTipBehaviour = ToolTipBehaviour.Always;

						column.Cells.Add(cell);
						this.ViewList.BodyColumns.Add(column);
						// Returning from the ForEach lambda only ends the current item, so the
						// loop continues with the next one.
						return;
					}
					//それ以外は通常パターン
					else
					{
						columnWidthDictionary.TryGetValue(dealItem.DealDataColName, out width);
						column = new TormetoColumn(dealItem.DealDataColName, width);

						// Date and ImportDateTime get date cells with a fixed text width of 18
						// from CreateDateCell; the looked-up width applies only to the column.
						if (dealItem.DealDataColName.Equals("Date") || dealItem.DealDataColName.Equals("ImportDateTime"))
						{
							cell = this.CreateDateCell("Cell" + dealItem.DealDataColName);
							cell.ToolTipVisible = true;
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
						}
						else if (dealItem.DealDataColName.Equals("Money"))
						{
							// The Money column is the only one holding two cells: the narrow
							// coloured Multi cell is added here, and the money cell is added after
							// the if chain.
							cell = this.CreateMultiCell("CellMulti");
							cell.ToolTipVisible = true;
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
							column.Cells.Add(cell);

							cell = this.CreateMoneyCell("Cell" + dealItem.DealDataColName);
							cell.ToolTipVisible = true;
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
							//右寄せ
						}
						else if (dealItem.DealDataColName.Equals("Summary") ||
							dealItem.DealDataColName.Equals("URL") ||
							dealItem.DealDataColName.Equals("Text1") ||
							dealItem.DealDataColName.Equals("Text2") ||
							dealItem.DealDataColName.Equals("Text3") ||
							dealItem.DealDataColName.Equals("Text4") ||
							dealItem.DealDataColName.Equals("Text5"))
						{
							cell = this.CreateSimpleTextCell("Cell" + dealItem.DealDataColName, width);
							cell.ToolTipVisible = true;
							// The free-text items show tooltips only in the ShortOnly mode; every
							// other item in this method uses Always.
							cell.ToolTipBehaviour = ToolTipBehaviour.ShortOnly;
						}
						else if (dealItem.DealDataColName.Equals("IncomeExpenditureType"))
						{
							cell = this.CreateSimpleTextCell("Cell" + dealItem.DealDataColName, width);
							cell.CellStyle.Alignment = StringAlignment.Center;
							cell.ToolTipVisible = true;
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
						}
						else if (dealItem.DealDataColName.Equals("Number1") ||
							dealItem.DealDataColName.Equals("Number2") ||
							dealItem.DealDataColName.Equals("Number3") ||
							dealItem.DealDataColName.Equals("Number4") ||
							dealItem.DealDataColName.Equals("Number5"))
						{
							// Number1 to Number5 are plain text cells, right-aligned with
							// StringAlignment.Far instead of formatted as numbers.
							cell = this.CreateSimpleTextCell("Cell" + dealItem.DealDataColName, width);
							cell.ToolTipVisible = true;
							cell.CellStyle.Alignment = StringAlignment.Far;//右寄せ
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
						}
						else
						{
							cell = this.CreateSimpleTextCell("Cell" + dealItem.DealDataColName, width);
							cell.ToolTipVisible = true;
							cell.ToolTipBehaviour = ToolTipBehaviour.Always;
						}

						// Every branch except Customer ends here, so each regular item adds
						// exactly one cell, or two for Money.
						column.Cells.Add(cell);
						this.ViewList.BodyColumns.Add(column);
						return;
					}
				}
			);
		}

		/// <summary>
		/// 下段の部分を初期化する
		/// </summary>
		private void InitializeTableDenp()
		{
			// The manager is created only on the first call, but Initialize and the image-list
			// setup run on every call to this method.
			this.InitializeTableDenpManager();
			this.m_TableDenpManager.Initialize();//下段のテーブル生成

			//----下段の伝票が混むので、初期化時点では消しておく。
			this.m_TableDenpManager.InitializeTableImageList(this.Controller.GetLabelList());
			// Sub-account, sub-code and tax-class cells on both sides start disabled. The two
			// business-code cells are disabled only when business management is in use, because
			// otherwise they are left untouched.
			this.TableDenp.BodyColumns.GetCell("HojoCodeMain").Enabled = false;
			this.TableDenp.BodyColumns.GetCell("HojoCodeMatch").Enabled = false;
			this.TableDenp.BodyColumns.GetCell("ShoCodeMain").Enabled = false;
			this.TableDenp.BodyColumns.GetCell("ShoCodeMatch").Enabled = false;
			this.TableDenp.BodyColumns.GetCell("TaxClassCodeMain").Enabled = false;
			this.TableDenp.BodyColumns.GetCell("TaxClassCodeMatch").Enabled = false;
			if (Controller.GetBuManageMode != BuManageMode.NotManage)
			{
				this.TableDenp.BodyColumns.GetCell("BuCodeMain").Enabled = false;
				this.TableDenp.BodyColumns.GetCell("BuCodeMatch").Enabled = false;
			}

			// The row count is taken from the document only when it holds slip data; with no
			// document or an empty list, the table keeps its current row count.
			if (this.ViewDocument != null && this.ViewDocument.InputSlipDataList.Count > 0)
			{
				TableDenp.DataRowCount = this.ViewDocument.InputSlipDataList.Count;
			}
		}

		/// <summary>
		/// Lazily creates the lower-table manager over TableDenp and this form's Comp, and keeps it
		/// for the life of the form.
		/// </summary>
		private void InitializeTableDenpManager()
		{
			if (this.m_TableDenpManager != null)
			{
				return;
			}
			this.m_TableDenpManager = new TableDenpManager(this.TableDenp, this.Comp);
		}

		/// <summary>
		/// 起動時絞込みコードを設定
		/// </summary>
		private void InitializeMgr()
		{

			// The manager list offered for selection is rebuilt from scratch and holds only
			// managers whose MgrLockType is None.
			this.m_ConditionEx.ConditionData.MgrList.Clear();
			this.m_ConditionEx.ConditionData.MgrList.AddRange(from mgr in this.Controller.DataSource.Mgrs
															  where mgr.MgrLockType == MasterLockType.None
															  select mgr);
			// When the code box is locked or the document has a locked master, the condition
			// starts with a new empty MgrCondition. Otherwise it starts with the data source's
			// current manager.
			if (this.CodeSetMgr.Locked || this.ViewDocument.ExistsLockMaster)
			{
				m_ConditionEx.MgrCondition = new MgrCondition();
			}
			else
			{
				var mgr = this.Controller.JournalMasters.GetMgr(this.Controller.DataSource.MgrId, true);
				if (mgr == null)
				{
					// If the current MgrId cannot be resolved, a new BEMgr is used, so MgrId
					// becomes that object's default Id rather than null.
					mgr = new BEMgr();
				}
				m_ConditionEx.MgrCondition = new MgrCondition { MgrId = mgr.Id };
			}

			this.CodeSetMgr.MessageCaption = this.Controller.ProgramName;
			this.CodeSetMgr.ProgramName = this.Controller.ProgramName;
			this.CodeSetMgr.BindingEntity = this.m_ConditionEx;
			this.CodeSetMgr.ClientProcess = (IClientProcess)this.Controller.ClientInfo;
			// Binding runs only after the entity, caption and client process are set, so the box
			// shows the condition chosen above; whether it is editable follows the table status.
			this.CodeSetMgr.BindData(DataBindingDirection.ToViewer);
			this.CodeSetMgr.Enabled = this.IsTableStatusModify();
		}
		#endregion

		#region Cell操作

		/// <summary>
		/// チェックボックスセルを作成する
		/// </summary>
		private TormetoCell CreateCheckBoxCell()
		{
			// All check cells share the name "CellCheckBox". FinishSetting adds a row cell with
			// that name and reads and writes its value by the same name.
			TormetoCell cell = new TormetoCell("CellCheckBox", CellType.CheckBox);
			cell.CanResize = false;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1f;
			cell.TextWidth = 6f;

			return cell;
		}

		/// <summary>
		/// ビットマップセルを作成する
		/// </summary>
		private TormetoCell CreateImageCell(string name, float width)
		{
			TormetoCell cell = new TormetoCell(name, CellType.Image);
			cell.CanResize = false;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1f;
			cell.TextWidth = width;

			return cell;
		}

		/// <summary>
		/// 日付セルを作成する
		/// </summary>
		private TormetoCell CreateDateCell(string name)
		{
			// Date cells show the era and use the controller's calendar style.
			TormetoCell cell = new TormetoCell(name, CellType.Date);
			cell.CanResize = false;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1f;
			cell.TextWidth = 18f;
			cell.DateGengoVisible = true;
			cell.DateDisplayStyle = DateDisplayStyle.Middle;
			cell.DateCalendarStyle = this.Controller.GetCalendarStyle;
			// Gregorian mode uses a four-digit year. Any other mode uses the %g era specifier with
			// a two-digit year before month and day.
			cell.CellStyle.FormatStyle = ((Controller.GetKoyomiMode == KoyomiMode.Seireki) ? "{0,4:yyyy}年{0,2:%M}月{0,2:%d}日" : "{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");

			return cell;
		}

		/// <summary>
		/// 金額セルを作成
		/// </summary>
		private TormetoCell CreateMoneyCell(string name)
		{
			// Money cells are right-aligned numbers with comma grouping and a fixed text width of
			// 16.
			TormetoCell cell = new TormetoCell(name, CellType.Number, 3f, 0f)
			{
				CellStyle =
				{
					LineAlignment = StringAlignment.Center,
					Alignment = StringAlignment.Far
				},
			};
			cell.TextWidth = 16f;
			cell.TextHeight = 1f;
			cell.CellStyle.LockText = "***,***,***,***";
			cell.LimitLength = 12;
			cell.MinusLimitLength = 11;
			cell.FormatComma = true;

			return cell;
		}

		/// <summary>
		/// 画面右端の空白を表示するためのセルを作成
		/// </summary>
		private TormetoCell CreateMultiCell(string name)
		{
			Color color = Color.FromArgb(0, 139, 139);//Colors.DarkCyan
			// Paired with the money cell in the Money column. It uses a dark cyan foreground over
			// the normal and alternate row background colours.
			TormetoCell cell = new TormetoCell(name, CellType.Char, 0f, 0f)
			{
				CellStyle =
				{
					LineAlignment = StringAlignment.Center,
					Alignment = StringAlignment.Far
				},
			};
			cell.TextWidth = 3f;
			cell.TextHeight = 1f;
			cell.Style = new TormetoColumnStyle(color, DefaultLabelStyle.TableRowBackColor);
			cell.AltStyle = new TormetoColumnStyle(color, DefaultLabelStyle.TableRowAltBackColor);

			return cell;
		}

		/// <summary>
		/// キャプションセルを作成する
		/// </summary>
		/// <param name="caption">キャプション</param>
		/// <returns>生成したテキストセル</returns>
		private TormetoCell CreateCaptionCell(string caption)
		{
			// Caption cells have an empty name; the shown text comes from FixText, not from a
			// bound value.
			TormetoCell cell = new TormetoCell(string.Empty, CellType.Label);
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.FixText = caption;
			cell.TextHeight = 1f;
			cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			return cell;
		}

		/// <summary>
		/// テキストセルを作成する
		/// </summary>
		/// <param name="name">セルの名称</param>
		/// <returns>生成したテキストセル</returns>
		private TormetoCell CreateSimpleTextCell(string name)
		{
			TormetoCell cell = new TormetoCell(name, CellType.Char);
			cell.CanResize = false;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.Alignment = StringAlignment.Near;
			cell.TextHeight = 1f;
			//借方科目であれば
			if (name == "KmkCodeMain" ||
				name == "KmkCodeMatch")
			{
				cell.CellStyle.LockText = OutputDefine.LockString_KmkCode(this.Controller.XComp.Comp);
			}
			else if(name == "KmkTextMain" ||
				name == "KmkTextMatch")
			{
				cell.CellStyle.LockText = OutputDefine.KmkNameLockString;
			}
			return cell;
		}

		/// <summary>
		/// テキストセルを作成する
		/// </summary>
		/// <param name="name">セルの名称</param>
		/// <param name="width">セルの幅</param>
		/// <returns>生成したテキストセル</returns>
		private TormetoCell CreateSimpleTextCell(string name, float width)
		{
			// Same cell as the single-argument overload, with TextWidth set to the given width.
			TormetoCell cell = this.CreateSimpleTextCell(name);
			cell.TextWidth = width;
			return cell;
		}

		/// <summary>
		/// M明細部分の金額部分に、ダミーセルを作成する
		/// </summary>
		private TormetoCell CreateDummyMoneyCell()
		{
			// An empty label with the money cell's width of 16, drawn at a vertical offset of 2.
			TormetoCell cell = new TormetoCell(string.Empty, CellType.Label)
			{
				TextLocation = new System.Drawing.PointF(0f, 2f)
			};
			cell.TextWidth = 16f;
			cell.TextHeight = 1f;
			cell.CellStyle.FixText = string.Empty;
			return cell;
		}

		#endregion

		/// <summary>
		/// 画面表示を初期化する
		/// </summary>
		private void InitializeView(List<BEDealItemSetting> beDealItems)
		{
			// The list is built before the lower table; both must exist before
			// InitializeControlsCore measures heights for the splitter.
			this.InitializeViewList(beDealItems);
			this.InitializeTableDenp();
		}

		/// <summary>
		/// コントロールの初期化処理
		/// </summary>
		protected override void InitializeControlsCore()
		{
			// 初期表示設定レイアウト中は、入力不可設定
			try
			{
				// The flag is cleared in the finally block, so it is reset even if setup throws
				// partway through.
				m_IsInitializing = true;
				//ユーザが編集したファイルなので、表示が0のもの＋項目比較で取引先でないもの（「取引先（転送先）」が混じる可能性がある）を削られる。
				List<BEDealItemSetting> beDealItems =
					(from d in this.Controller.FindBEDealInitialSetting().DealItemSettingList
					 where d.DisplayMode == true
					 orderby d.Priority
					 select d).ToList<BEDealItemSetting>();

				// Only items with DisplayMode true appear, ordered by Priority. This order becomes
				// the column order of both the header and the body.
				this.InitializeView(beDealItems);
				this.TableDenp.UpdateView();
				this.ViewList.UpdateView();

				// ドラッグにて、リストの入力行が変更される機能を廃止です。
				this.SplitContainer.Panel2.AllowDrop = false;
				// Dropping onto the lower panel and the slip table is turned off.
				this.TableDenp.AllowDrop = false;

				// アプリケーションフォームへ余白サイズ
				this.SplitContainer.Panel1.Padding = new Padding(ControlTool.GetPixelByDpi(12));
				this.SplitContainer.Panel2.Padding = new Padding(ControlTool.GetPixelByDpi(12),
																	ControlTool.GetPixelByDpi(6),
																	ControlTool.GetPixelByDpi(12),
																	ControlTool.GetPixelByDpi(12));

				// fixedMargin is the upper panel's vertical padding plus the heights of the two
				// button areas.
				int fixedMargin = this.SplitContainer.Panel1.Padding.Vertical + this.PanelButton.Height + this.FlowLayoutPanelButtonAlls.Height;

				// 一覧表示部の最小サイズ＝余白＋ボタンの高さ＋表示行数４、で画面に制御をかける。
				this.SplitContainer.Panel1MinSize = fixedMargin + ViewList.HeadHeight + (ViewList.BodyHeight * 4);

				// 初期表示時サイズ＝余白＋ボタンの高さ＋表示行数４、で初期表示
				this.SplitContainer.SplitterDistance = this.SplitContainer.Panel1MinSize;

				// 明細表示部の最小サイズ＝余白＋下部情報の高さ＋明細情報のヘッダ高さ＋明細情報のマージン（上）＋スクロールバーの高さ、で画面に制御をかける。
				this.SplitContainer.Panel2MinSize = this.SplitContainer.Panel2.Padding.Vertical + this.PanelDenpInfo.Height + TableDenp.HeadHeight + TableDenp.Margin.Vertical + SystemInformation.HorizontalScrollBarHeight;

				//ボーダー
				this.BorderLine.SetBounds(this.BorderLine.Left, this.SplitContainer.Panel1.Bottom - this.BorderLine.Height, this.TableLayoutPanel.Width, this.BorderLine.Height);

				//日付初期化
				InitializeDateTermControl();

				//参照ダイアログ初期化
				InitializRefDialog();

				//期首と処理日
				Action action = () =>
				{
					// Loading the splitter profile is passed to MasterCompletedAcion instead of
					// being called directly.
					Controller.LoadProfileForSplitter();
				};
				MasterCompletedAcion(action);
				this.Controller.IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete((IClientProcess)this.Controller.ClientInfo);
				RefreshCalcInfo();
				//事業管理未使用（事業関連データ入力禁止）で３行目を非表示となる。
				CommandItemInitBuSetting.Visible = this.Controller.GetBuManageMode != BuManageMode.NotManage;
				CommandItemInitBuSetting.Enabled = this.Controller.GetBuManageMode != BuManageMode.NotManage;
				SettingMenuItemIniBuSetting.Text = string.Format("入力{0}の初期値設定(&I)...", TermTool.事業);
				//事業グループメニュー
				CommandItemBuGroupChange.Visible = ApplicationConfig.AppId == InputSlipSoftId.Ssc20.ToString();
				CommandItemBuGroupChange.Enabled = ApplicationConfig.AppId == InputSlipSoftId.Ssc20.ToString();
				SettingSeparator.Visible = (ApplicationConfig.AppId != InputSlipSoftId.Psc20.ToString() || this.Controller.GetBuManageMode != BuManageMode.NotManage);

				this.CodeSetMgr.Enabled = this.IsTableStatusModify();
			}
			finally
			{
				m_IsInitializing = false;
			}
		}

		/// <summary>
		/// 日付コントロールの初期化
		/// </summary>
		private void InitializeDateTermControl()
		{
			// Both date-range controls get the same calendar style, converted from the company's
			// KoyomiMode.
			CalendarStyle calendarStyle = this.ConvertToCalendarStyle(this.Comp.KoyomiMode);
			this.HappendRangeDate.CalendarStyle = calendarStyle;
			this.InputRangeDate.CalendarStyle = calendarStyle;
		}

		/// <summary>暦種別を変換する</summary>
		/// <param name="koyomiMode">暦種別</param>
		private CalendarStyle ConvertToCalendarStyle(KoyomiMode koyomiMode)
		{
			// Seireki maps to Seireki and Wareki maps to Gengou. Any other value throws an
			// invalid-enum exception.
			switch (koyomiMode)
			{
				case KoyomiMode.Seireki:
					return CalendarStyle.Seireki;
				case KoyomiMode.Wareki:
					return CalendarStyle.Gengou;
				default:
					throw AccExceptionFactory.CreateInvalidEnumException("KoyomiMode");
			}
		}

		/// <summary>
		/// データクリア
		/// </summary>
		protected override void ClearData()
		{
			// Input frame (-1, -1) leaves no list cell active; ShowEvidenceDialog(-1) is called
			// with -1 in the same way.
			ViewList.InputFrame = new Point(-1, -1);
			ClearTableDenpContainer();
			// The checked count and both status labels go back to zero, so the status shows "0 /
			// 0" and "0件".
			m_CheckCount = 0;
			SetStatusMessage("0", "0");
			UpdateStatusListItemCount(0);
			ShowEvidenceDialog(-1);
		}
		/// <summary>
		/// 読込完了後、後処理（データなし）
		/// </summary>
		protected override void FinishSettingNoData()
		{
			// With no data there is nothing to select, so both bulk selection buttons are
			// disabled.
			ButtonAllSelect.Enabled = false;
			ButtonAllCancel.Enabled = false;
		}
		/// <summary>
		/// 読込完了後、後処理
		/// </summary>
		protected override void FinishSetting()
		{
			List<BEDealData> currentHeaderList = this.ViewDocument.CurrentHeaderList;
			// One row per header record; row indexes match indexes into CurrentHeaderList and the
			// document's check state.
			ViewList.DataRowCount = currentHeaderList.Count;
			for (int i = 0; i < currentHeaderList.Count; i++)
			{
				ViewList.Rows[i] = new TormetoRow();

				//重複の場合（ここだけListModeを参照する）
				//２行目に存在をさせるので、２行目を青文字にする。
				if (this.ListMode == ListMode.DuplicateData && i == 0)
				{
					ViewList.Rows[i].Style = new TormetoColumnStyle()
					{
						BackColor = DefaultLabelStyle.ReportRowBackColor,
						ForeColor = System.Drawing.Color.Blue
					};
				}

				TormetoRowColumn checkBoxColumn = new TormetoRowColumn("ListCheckBox");
				ViewList.Rows[i].Columns.Add(checkBoxColumn);
				//1列目のチェックボックス列に対して、状態列を参照する。※状態列は「未転送」固定
				//転送済みですよ～、という意味が無くなった代わりに、チェックボックスを押せなくする（未転送からの変化を禁止する）ことが肝。

				//重複チェックの場合
				if (this.ListMode == ListMode.DuplicateData)
				{
					//取引データが未転送かつ、伝票化チェックを行った場合、チェックボックスの判定を行う
					if (currentHeaderList[i].State == TransferState.NotTransfer && this.ViewDocument.TransferImplementHeaderList[i].IsExistFlag)
					{
						checkBoxColumn.Cells.Add(new TormetoRowCell("CellCheckBox")
						{
							Enabled = true,
							ReadOnly = false
						});
						// The document's stored check state is copied into the cell and written
						// back through SetChecked. Each checked row adds one to m_CheckCount.
						ViewList.SetCellValue(i, "CellCheckBox", this.ViewDocument.GetChecked(i));
						this.ViewDocument.SetChecked(i, this.ViewDocument.GetChecked(i));
						if (this.ViewDocument.GetChecked(i))
						{
							this.m_CheckCount++;
						}
					}
					else
					{
						checkBoxColumn.Cells.Add(new TormetoRowCell("CellCheckBox")
						{
							Enabled = false,
							ReadOnly = true
						});
					}
				}
				//重複チェックでない場合
				else
				{
					// Outside duplicate mode, the checkbox is enabled and writable only for rows
					// in the NotTransfer state.
					checkBoxColumn.Cells.Add(new TormetoRowCell("CellCheckBox")
					{
						Enabled = currentHeaderList[i].State == TransferState.NotTransfer,
						ReadOnly = !(currentHeaderList[i].State == TransferState.NotTransfer)
					});
					if (currentHeaderList[i].State == TransferState.NotTransfer)
					{
						// m_CheckCount is reset only in ClearData in this file; here it is only
						// incremented.
						ViewList.SetCellValue(i, "CellCheckBox", this.ViewDocument.GetChecked(i));
						this.ViewDocument.SetChecked(i, this.ViewDocument.GetChecked(i));
						if (this.ViewDocument.GetChecked(i))
						{
							this.m_CheckCount++;
						}
					}
				}
			}
			ViewList.UpdateView();
			
			//処理日付以来が、摘要開始位置「転送区分」に当たってしまいます。
			//「転送区分」は一列しかないので、移動しないか、一番初めの列に移動する。
			ViewList.TabStop = true;
			if (ViewList.DataRowCount > 0)
			{
				ViewList.Focus();
				
				//インポート完了後で、初（詳）編集時以外で、ViewListPointが0以上ある（正常）なら
				if (this.ListMode == ListMode.DataList && this.Controller.ViewListPoint.Count > 0)
				{
					// The saved point's element 0 becomes the column and element 1 the row of the
					// restored input frame. This happens only in DataList mode with a non-empty
					// saved point.
					ViewList.InputFrame = new System.Drawing.Point(this.Controller.ViewListPoint[0], this.Controller.ViewListPoint[1]);
				}
				else
				{
					ViewList.InputFrame = new System.Drawing.Point(0, 0);
				}

				// For example, 3 checked rows out of 10 show "3 / 10", and the item count shows
				// 10.
				SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
				UpdateStatusListItemCount(1);
			}
			// Unless OtherRepeat is set, the list-mode radio button is selected after loading.
			if (!this.Controller.Condition.DealDataCondition.OtherRepeat)
			{
				RadioDataList.Checked = true;
			}
			//2018/03　履歴転送クラス作成時に、コントローラーにあったソース（旧クラス）

			//転送実行と伝票情報の初期化
			if (this.ListMode == ListMode.DataList)
			{
				// In DataList mode the transfer-header copy and the saved list point are replaced
				// with empty lists, so a later load restores frame (0, 0) unless a new point is
				// stored first.
				Controller.TransferImplementHeaderListCopy = new List<BETransferImplementHeader>();
				//画面リストの編集時入力された行と列
				Controller.ViewListPoint = new List<int>();
			}
		}

		/// <summary>
		/// ステータスに表示するメッセージを設定する
		/// </summary>
		public void SetStatusMessage(string selectedCount, string allCount)
		{
			// Shows the selected count and the total count separated by a slash.
			m_StatusMessage.Text = string.Format("{0} / {1}", selectedCount, allCount);
		}

		/// <summary>
		/// ステータスに表示するメッセージを設定する
		/// </summary>
		public void UpdateStatusListItemCount(int flag)
		{
			// A flag of 0 shows 0 items, as ClearData does; any other value shows ViewList's
			// current row count, as FinishSetting does with 1.
			int targetCount = flag == 0 ? 0 : ViewList.DataRowCount;
			m_StatusListItemCount.Text = string.Format("{0}件", targetCount);
		}
	}
}
