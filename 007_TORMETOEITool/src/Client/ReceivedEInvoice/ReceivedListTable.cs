/*
 * Shows received e-invoice records in a grid by keeping a list of view entities in step with a
 * TormetoTable. The table asks for each cell's value through DemandCellData, and the control
 * answers from that list through one adapter per body cell name. Initialize must run first: it
 * stores the controller, builds the adapter lookup, and lays out header and body columns in an
 * order set by the controller's sort order and EDoc setting. The Set, Add, AddNew, Remove and
 * Update methods edit the list, then reset the row count, cell values and cancel-line row styles.
 * Selection getters, clipboard export, memo editing, column widths, EDoc popups and file drops all
 * read that list by row index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;


namespace TORMETO.EITool.Client.ReceivedEInvoice
{
		/// <summary>
		/// 受信一覧テーブル
		/// </summary>
		public partial class ReceivedListTable : UserControl
		{
				#region フィールド
				private Form m_Form;								//親画面
				/// <summary>
				/// Set by Initialize and read by nearly every member. It supplies the sort order
				/// and EDoc switch that shape the columns, the process state used for cancel lines
				/// and drag guards, the tax type for copied amounts, the master manager passed to
				/// adapters, and the EDoc integrator. Members that touch it assume Initialize has
				/// already run.
				/// </summary>
				private ITableController m_Controller;				//コントローラー
				/// <summary>
				/// Backing rows for the table: grid row i shows m_Entities[i], so selection
				/// rectangles, drag indexes and DemandCellData row indexes are used directly as
				/// indexes into this list. The list object is created with the field and afterwards
				/// only cleared, refilled or trimmed, so references returned by DisplayReceivedList
				/// and RetrieveValues stay live.
				/// </summary>
				private List<BEReceivedEInvoiceView> m_Entities = new List<BEReceivedEInvoiceView>();
				/// <summary>
				/// Maps a body cell name to the adapter that turns an entity into that cell's
				/// display value. Initialize rebuilds it from CreateCellDataAdapters.
				/// GetRowCopyData also uses it for the status and type text, so copied text matches
				/// the screen.
				/// </summary>
				private Dictionary<string, IReceivedListTableCellAdapter> m_CellDataAdaptersForNameSearch = new Dictionary<string, IReceivedListTableCellAdapter>();
				#endregion フィールド

				#region コンポーネントイベント

				/// <summary>
				/// 行がダブルクリックされた時に発生します。
				/// </summary>
				[Description("行がダブルクリックされた時に発生します。")]
				[Category("EI")]
				public event EventHandler<EventArgs> DoubleClickRow;

				#endregion コンポーネントイベント

				#region テーブル情報



				/// <summary>
				/// 選択中のデータ
				/// </summary>
				public BEReceivedEInvoiceView SelectedReceived {
						get {
								// Two selection shapes count as one row: a main area exactly one
								// row high with no extra areas, or an empty main area with exactly
								// one extra area. For an extra area only its top row Y is read.
								// The entity is cloned, so edits to the result never reach the
								// table. Any other selection, including none or several rows,
								// gives null.
								if ( TableMain.SelectedArea.Height == 1 && TableMain.SelectedMultiArea.Count() == 0 ) {
										return this.m_Entities[TableMain.SelectedArea.Y].Clone();
								} else if ( TableMain.SelectedArea.Height == 0 && TableMain.SelectedMultiArea.Count() == 1 ) {
										return this.m_Entities[TableMain.SelectedMultiArea.First().Y].Clone();
								} else {
										return null;
								}
						}
				}

				/// <summary>
				/// 選択中のデータN(複数行)
				/// </summary>
				public List<BEReceivedEInvoiceView> SelectedReceivedList {
						get {
								// The same two single-row cases as SelectedReceived, each wrapped
								// in a one-item list of a clone.
								if ( TableMain.SelectedArea.Height == 1 && TableMain.SelectedMultiArea.Count() == 0 ) {
										return new List<BEReceivedEInvoiceView>() { this.m_Entities[TableMain.SelectedArea.Y].Clone() };
								} else if ( TableMain.SelectedArea.Height == 0 && TableMain.SelectedMultiArea.Count() == 1 ) {
										return new List<BEReceivedEInvoiceView>() { this.m_Entities[TableMain.SelectedMultiArea.First().Y].Clone() };
								} else if ( this.IsSelectedMultiArea ) {
										List<BEReceivedEInvoiceView> selectedItems = new List<BEReceivedEInvoiceView>();
										// The top row of each extra area is collected first, then
										// every row of the main area. Example: main area Y=2
										// Height=3 plus extra areas at Y=3 and Y=7 gives rows 3,
										// 7, 2, 3, 4.
										selectedItems.AddRange(TableMain.SelectedMultiArea.Select(item => this.m_Entities[item.Y].Clone()));
										for ( int index = 0; index < TableMain.SelectedArea.Height; index++ ) {
												selectedItems.Add(m_Entities[TableMain.SelectedArea.Y + index].Clone());
										}
										// GroupBy keeps groups in order of first appearance, so
										// duplicates by Id are dropped and the first copy stays.
										// In the example above the rows become 3, 7, 2, 4, which
										// is collection order rather than row order.
										return selectedItems.GroupBy(item => item.Id).Select(group => group.First()).ToList();
								} else {
										return null;
								}
						}
				}

				/// <summary>
				/// 1行のみ選択もしくは複数選択のとき
				/// </summary>
				public bool IsSelectedLine {
						get {
								// True exactly when SelectedReceived would return an entity, so
								// callers such as EditMemo can test this before reading that
								// property.
								return ( TableMain.SelectedArea.Height == 1 && TableMain.SelectedMultiArea.Count() == 0 ) || ( TableMain.SelectedArea.Height == 0 && TableMain.SelectedMultiArea.Count() == 1 );
						}
				}

				/// <summary>
				/// 複数範囲選択中か
				/// </summary>
				public bool IsSelectedMultiArea {
						get {
								// True for any non-empty selection, a single row included, because
								// it only tests that the main area has height or that at least one
								// extra area exists.
								return TableMain.SelectedArea.Height > 0 || TableMain.SelectedMultiArea.Count() > 0;
						}
				}

				/// <summary>
				/// テーブル上に表示しているデータ件数を返します。
				/// </summary>
				public int DisplayDataCount {
						get {
								// m_Entities is created with the field and only cleared or
								// refilled afterwards, so this is in effect its Count, and zero
								// for an empty table.
								if ( this.m_Entities != null ) {
										return this.m_Entities.Count;
								} else {
										return 0;
								}
						}
				}

				/// <summary>
				/// テーブル表示中の受信データのリストを返します。
				/// </summary>
				public List<BEReceivedEInvoiceView> DisplayReceivedList {
						get {
								// Returns the live list, not a copy. Changes made through it alter
								// what DemandCellData reads, but the table's row count changes
								// only when one of the Set, Add, Remove or Clear methods runs.
								return this.m_Entities;
						}
				}

				#endregion テーブル情報

				/// <summary>
				/// コンストラクタ
				/// </summary>
				public ReceivedListTable() {
						// Builds only the designer controls; the table has no columns and no
						// controller until Initialize is called.
						InitializeComponent();
				}

				#region パブリックメソッド

				/// <summary>
				/// テーブルの初期化処理を実行します
				/// </summary>
				public void Initialize(Form form, ITableController controller) {
						// Must be called before data is loaded or any table event fires, because
						// the column layout, the adapters and most handlers dereference
						// m_Controller. Calling it again rebuilds the adapters and recreates all
						// columns from the controller's current sort order and EDoc setting.
						m_Form = form;
						m_Controller = controller;

						// ToDictionary keys each adapter by its CellName and throws on a
						// duplicate, so every adapter must report a different cell name. The
						// eleven current ones do.
						m_CellDataAdaptersForNameSearch = CreateCellDataAdapters().ToDictionary(target => target.CellName);

						InitializeTable();
				}

				/// <summary>
				/// TormetoTableを初期化処理を実装します。
				/// </summary>
				private void InitializeTable() {

						// ヘッダー処理
						TableMain.HeadColumns.Clear();
						// Header columns are rebuilt from scratch with default widths, so any
						// widths the user dragged are lost each time InitializeTable runs.
						foreach ( TormetoColumn header in CreateHeaderColumns() ) {
								TableMain.HeadColumns.Add(header);
						}

						// 明細処理
						TableMain.BodyColumns.Clear();
						// Body columns are built with the same ordering rules as the header
						// columns, so for every sort order the k-th body column sits under the
						// k-th header column.
						foreach ( TormetoColumn body in CreateBodyColumns() ) {
								TableMain.BodyColumns.Add(body);
						}

						TableMain.DisabledViewStyle = DisabledViewStyle.Normal; //TormetoTable.Enabled=Trueでも非活性の見た目にするか
						TableMain.CellIamgeList = GetLabelImages();
						TableMain.UpdateView();
						// Drops onto rows are accepted only when the EDoc area is enabled. Each
						// drag handler checks this flag again together with the process state.
						TableMain.AllowDrop = m_Controller.EDocDataAreaEnabled;
				}

				/// <summary>
				/// セルに表示する拡張ラベルを読み込みます
				/// </summary>
				private static ImageList GetLabelImages() {
						// Image cells pick an entry of this list by index. Index 0 is the first
						// image added and is used by the comment cell. Indexes 1 and 2 are the
						// next two and are used by the EDoc link cell. Adding, removing or
						// reordering images here shifts what those cells show.
						var images = new ImageList();
						images.ImageSize = new Size(18, 18);
						images.Images.Add(Properties.Resources.Attr_摘要);
						images.ImageSize = new Size(18, 18);
						images.Images.Add(Properties.Resources.EDoc_リンクあり);
						images.ImageSize = new Size(18, 18);
						images.Images.Add(Properties.Resources.EDoc_リンクなし);
						return images;
				}



				/// <summary>
				/// テーブルのデータソースを設定します。
				/// </summary>
				/// <param name="entities">データソース</param>
				public void SetValue(IEnumerable<BEReceivedEInvoiceView> entities) {
						// A null argument leaves the table untouched, while an empty sequence
						// clears it: ClearValue empties everything and the row count ends at zero.
						if ( entities == null ) { return; }
						// テーブル表示内容初期化
						this.TableMain.ClearCellValues(false);

						// データを初期化します。
						this.ClearValue();

						// entitiesのコピー
						this.m_Entities.Clear();
						// The new entities are appended in the given order, and that order becomes
						// the row order of the grid.
						m_Entities.AddRange(entities);

						// テーブルの部位データを設定
						this.TableMain.DataRowCount = this.m_Entities.Count();

						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();

						// 取消行の背景色設定
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								var style = new TormetoRow();
								// Every row gets a fresh style whose CancelLine flag depends only
								// on the controller's process state at this moment. All rows are
								// marked when the state is Deleted and none otherwise, and the
								// flags stay as set until one of these data methods runs again.
								style.CancelLine = ( this.m_Controller.ProcessState == ProcessState.Deleted );
								this.TableMain.Rows[i] = style;
						}
				}

				/// <summary>
				/// テーブルのデータソースを設定を追加します。
				/// </summary>
				/// <param name="entities">データソース</param>
				public void AddValue(IEnumerable<BEReceivedEInvoice> entities) {
						// Null or empty input returns before anything changes. Each incoming
						// record is wrapped in a new BEReceivedEInvoiceView and appended after the
						// existing rows with no duplicate check.
						if ( entities == null || entities.Count() == 0 ) { return; }
						// テーブル表示内容初期化
						this.TableMain.ClearCellValues(false);

						// entitiesのコピー＆追加
						m_Entities.AddRange(entities.Select(item => new BEReceivedEInvoiceView(item)));

						// テーブルの部位データを設定
						this.TableMain.DataRowCount = this.m_Entities.Count();

						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();

						// 取消行の背景色設定
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								// Row styles are rebuilt for every row, not only the appended
								// ones, because the style is the same for all rows.
								var style = new TormetoRow();
								style.CancelLine = ( this.m_Controller.ProcessState == ProcessState.Deleted );
								this.TableMain.Rows[i] = style;
						}
				}

				/// <summary>
				/// テーブルのデータソースを設定を追加します。(重複データの追加防止)
				/// </summary>
				/// <param name="entities">データソース</param>
				public void AddNewValue(IEnumerable<BEReceivedEInvoice> entities) {
						// Like AddValue, but items whose Id is already shown in the table are skipped.
						if ( entities == null || entities.Count() == 0 ) { return; }
						// テーブル表示内容初期化
						this.TableMain.ClearCellValues(false);

						// entitiesのコピー＆追加
						m_Entities.AddRange(entities.Where(item => !m_Entities.Any(shown => shown.Id == item.Id)).Select(item => new BEReceivedEInvoiceView(item)).ToList());

						// テーブルの部位データを設定
						this.TableMain.DataRowCount = this.m_Entities.Count();

						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();

						// 取消行の背景色設定
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								// Styles are reapplied to all rows, new ones included. The ToList
								// above evaluates the Id filter against the list as it stood
								// before anything was appended, so the check skips Ids already
								// shown but keeps two new records in the same batch that share an
								// Id.
								var style = new TormetoRow();
								style.CancelLine = ( this.m_Controller.ProcessState == ProcessState.Deleted );
								this.TableMain.Rows[i] = style;
						}
				}

				/// <summary>
				/// テーブルのデータソースを指定のBEReceivedEInvoice分削除します。
				/// </summary>
				/// <param name="entities">データソース</param>
				public void RemoveValue(IEnumerable<BEReceivedEInvoice> entities) {
						// Null or empty input returns early. For each incoming record, the first
						// shown entity with the same Id is removed and the later rows move up by
						// one. Records whose Id is not shown are ignored.
						if ( entities == null || entities.Count() == 0 ) { return; }

						// テーブル表示内容初期化
						this.TableMain.ClearCellValues(false);

						foreach ( BEReceivedEInvoice entity in entities ) {
								var target = this.m_Entities.FirstOrDefault(item => ( item.Id == entity.Id ));
								if ( target != null ) {
										this.m_Entities.Remove(target);
								}
						}

						// テーブルの部位データを設定
						this.TableMain.DataRowCount = this.m_Entities.Count();

						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();

						// 取消行の背景色設定
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								var style = new TormetoRow();
								style.CancelLine = ( this.m_Controller.ProcessState == ProcessState.Deleted );
								this.TableMain.Rows[i] = style;
						}
				}

				/// <summary>
				/// テーブルのデータソースを指定のBEReceivedEInvoiceを元に更新します。
				/// </summary>
				/// <param name="entities">データソース</param>
				public void UpdateValue(IEnumerable<BEReceivedEInvoice> entities) {
						// Each incoming record is matched to the first shown entity with the same
						// Id, which is updated in place through Update. Records whose Id is not
						// shown are skipped. The row count is reset even though updates do not
						// change it, and the cell refresh makes the table show the changed fields.
						if ( entities == null || entities.Count() == 0 ) { return; }

						// テーブル表示内容初期化
						this.TableMain.ClearCellValues(false);

						foreach ( BEReceivedEInvoice entity in entities ) {
								var target = this.m_Entities.FirstOrDefault(item => ( item.Id == entity.Id ));
								target?.Update(entity);
						}

						// テーブルの部位データを設定
						this.TableMain.DataRowCount = this.m_Entities.Count();

						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();

						// 取消行の背景色設定
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								var style = new TormetoRow();
								style.CancelLine = ( this.m_Controller.ProcessState == ProcessState.Deleted );
								this.TableMain.Rows[i] = style;
						}
				}

				/// <summary>
				/// テーブルのデータソースを初期化します。
				/// </summary>
				public void ClearValue() {
						//テーブルのデータを更新された
						this.TableMain.DataRowCount = 0;
						// SetValue calls this before refilling the list. It can also be called on
						// its own to empty the table and drop all row styles.
						this.m_Entities.Clear();
						//Line追加行の作成
						this.TableMain.InsertRow = null;
						//テーブルの部位データを消去
						this.TableMain.Rows.Clear();
						//テーブルのセルに値を設定
						this.TableMain.RefreshCellValues();
				}

				/// <summary>
				/// テーブルのセルの表示内容を再設定します。
				/// </summary>
				public void RefreshValues() {
						// テーブルのセルに値を設定します。
						this.TableMain.RefreshCellValues();
				}

				/// <summary>
				/// 各セルに表示している値から、エンティティの値を更新し、エンティティリストを取得します。
				/// </summary>
				/// <returns>受信データリスト</returns>
				public List<BEReceivedEInvoiceView> RetrieveValues() {
						// テーブルのセルに値を設定します。
						this.TableMain.ValidateInputCellValue();
						// Pending cell input is validated first. The live list is then returned,
						// not a copy; it is the same object that DisplayReceivedList gives.
						return this.m_Entities;
				}

				/// <summary>
				/// コピーデータを作成します
				/// </summary>
				public DataObject CreateCopyData() {
						// Only the main selection rectangle is copied, rows Y through Y+Height-1
						// in table order, and extra multi-select areas are not included. Example:
						// Y=4 and Height=2 copy rows 4 and 5. GetRange throws if the rectangle
						// runs past the end of the list.
						List<BEReceivedEInvoiceView> copyTarget = this.m_Entities.GetRange(this.TableMain.SelectedArea.Y, this.TableMain.SelectedArea.Height);
						var data = new DataObject();
						// The whole tab-separated text built by GetCopyData is placed in the
						// DataObject as one string value.
						data.SetData(this.GetCopyData(copyTarget));
						return data;
				}

				/// <summary>
				/// Builds one caption line, then one line per entity, each tab-separated so it can
				/// be pasted into a spreadsheet. Caption and rows use the same sort order, so their
				/// columns line up.
				/// </summary>
				private string GetCopyData(IEnumerable<BEReceivedEInvoiceView> targets) {
						var copyData = new StringBuilder();
						copyData.AppendLine(GetHeaderData(m_Controller.SortOrderType));
						foreach ( BEReceivedEInvoiceView target in targets ) {
								copyData.AppendLine(this.GetRowCopyData(target, m_Controller.SortOrderType));
						}
						return copyData.ToString();
				}

				/// <summary>
				/// Excel貼り付けのヘッダー行を返します。
				/// </summary>
				/// <param name="sortOrderType"></param>
				/// <returns></returns>
				private static string GetHeaderData(BEReceivedEInvoiceCondition.SortOrderType sortOrderType) {
						// Returns eight tab-separated captions: status first, then the sort key
						// column, then the rest in their usual order. The Text order keeps the
						// base order with type second. The EDoc and comment columns shown on
						// screen are left out. Each case must stay in step with the matching case
						// in GetRowCopyData, or pasted values land under the wrong caption.
						var rowData = new StringBuilder();
						switch ( sortOrderType ) {
								case BEReceivedEInvoiceCondition.SortOrderType.Text:
										rowData.Append("状態");
										rowData.Append("\t");
										rowData.Append("種類");
										rowData.Append("\t");
										rowData.Append("証憑番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者名称");
										rowData.Append("\t");
										rowData.Append("請求日");
										rowData.Append("\t");
										rowData.Append("請求金額");
										rowData.Append("\t");
										rowData.Append("受信日時");
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate:
										rowData.Append("状態");
										rowData.Append("\t");
										rowData.Append("受信日時");
										rowData.Append("\t");
										rowData.Append("種類");
										rowData.Append("\t");
										rowData.Append("証憑番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者名称");
										rowData.Append("\t");
										rowData.Append("請求日");
										rowData.Append("\t");
										rowData.Append("請求金額");
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ClaimDate:
										rowData.Append("状態");
										rowData.Append("\t");
										rowData.Append("請求日");
										rowData.Append("\t");
										rowData.Append("種類");
										rowData.Append("\t");
										rowData.Append("証憑番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者名称");
										rowData.Append("\t");
										rowData.Append("請求金額");
										rowData.Append("\t");
										rowData.Append("受信日時");
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber:
										rowData.Append("状態");
										rowData.Append("\t");
										rowData.Append("送信元事業者番号");
										rowData.Append("\t");
										rowData.Append("種類");
										rowData.Append("\t");
										rowData.Append("証憑番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者名称");
										rowData.Append("\t");
										rowData.Append("請求日");
										rowData.Append("\t");
										rowData.Append("請求金額");
										rowData.Append("\t");
										rowData.Append("受信日時");
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.Amount:
										rowData.Append("状態");
										rowData.Append("\t");
										rowData.Append("請求金額");
										rowData.Append("\t");
										rowData.Append("種類");
										rowData.Append("\t");
										rowData.Append("証憑番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者番号");
										rowData.Append("\t");
										rowData.Append("送信元事業者名称");
										rowData.Append("\t");
										rowData.Append("請求日");
										rowData.Append("\t");
										rowData.Append("受信日時");
										break;
								default:
										// Any sort order not listed throws. A new SortOrderType
										// value therefore needs a case here, in GetRowCopyData and
										// in both column builders.
										throw new EInvoiceException("想定外の並び順です。");
						}
						return rowData.ToString();
				}

				/// <summary>
				/// 対象の受信データ情報をExcel貼り付けの1行データを返します。
				/// </summary>
				/// <param name="target"></param>
				/// <returns></returns>
				private string GetRowCopyData(BEReceivedEInvoiceView target, BEReceivedEInvoiceCondition.SortOrderType sortOrderType) {
						// Status and type come from the same adapters the grid uses, so copied
						// text matches the screen, including the ＊ marker. The claim date uses
						// yyyy/MM/dd, and the received time goes through GetRowCopyDateTimeText.
						// The amount uses the "0" format pattern, so it has no thousands separator
						// and no fractional digits.
						var rowData = new StringBuilder();
						switch ( sortOrderType ) {
								case BEReceivedEInvoiceCondition.SortOrderType.Text:
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellUsage"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellType"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.InvoiceNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationName);
										rowData.Append("\t");
										rowData.Append(target.ClaimDate.ToSeirekiString("yyyy/MM/dd"));
										rowData.Append("\t");
										// The controller's WithTax setting selects AmountWithTax;
										// any other tax type falls back to AmountWithoutTax. Every
										// case makes the same choice for its amount column.
										rowData.Append(m_Controller.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax.ToString("0") : target.AmountWithoutTax.ToString("0"));
										rowData.Append("\t");
										rowData.Append(GetRowCopyDateTimeText(target.ReceivedTime));
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate:
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellUsage"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(GetRowCopyDateTimeText(target.ReceivedTime));
										rowData.Append("\t");
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellType"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.InvoiceNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationName);
										rowData.Append("\t");
										rowData.Append(target.ClaimDate.ToSeirekiString("yyyy/MM/dd"));
										rowData.Append("\t");
										rowData.Append(m_Controller.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax.ToString("0") : target.AmountWithoutTax.ToString("0"));
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ClaimDate:
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellUsage"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.ClaimDate.ToSeirekiString("yyyy/MM/dd"));
										rowData.Append("\t");
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellType"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.InvoiceNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationName);
										rowData.Append("\t");
										rowData.Append(m_Controller.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax.ToString("0") : target.AmountWithoutTax.ToString("0"));
										rowData.Append("\t");
										rowData.Append(GetRowCopyDateTimeText(target.ReceivedTime));
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber:
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellUsage"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationNumber);
										rowData.Append("\t");
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellType"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.InvoiceNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationName);
										rowData.Append("\t");
										rowData.Append(target.ClaimDate.ToSeirekiString("yyyy/MM/dd"));
										rowData.Append("\t");
										rowData.Append(m_Controller.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax.ToString("0") : target.AmountWithoutTax.ToString("0"));
										rowData.Append("\t");
										rowData.Append(GetRowCopyDateTimeText(target.ReceivedTime));
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.Amount:
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellUsage"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(m_Controller.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax.ToString("0") : target.AmountWithoutTax.ToString("0"));
										rowData.Append("\t");
										rowData.Append(m_CellDataAdaptersForNameSearch["BodyCellType"].RetrieveDisplayValue(target, m_Controller.MasterManager));
										rowData.Append("\t");
										rowData.Append(target.InvoiceNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationNumber);
										rowData.Append("\t");
										rowData.Append(target.SenderBusinessRegistrationName);
										rowData.Append("\t");
										rowData.Append(target.ClaimDate.ToSeirekiString("yyyy/MM/dd"));
										rowData.Append("\t");
										rowData.Append(GetRowCopyDateTimeText(target.ReceivedTime));
										break;
								default:
										throw new EInvoiceException("想定外の並び順です。");
						}
						return rowData.ToString();
				}

				/// <summary>
				/// トランザクション日時をExcel貼り付け形式で返します。
				/// </summary>
				/// <param name="target"></param>
				/// <returns></returns>
				private static string GetRowCopyDateTimeText(DateTime target) {
						// Joins the date, formatted through IntDate as yyyy/MM/dd, and the time
						// from ToLongTimeString with one space. The time part follows the current
						// culture's long time pattern, so its exact form depends on the machine's
						// settings.
						return ( new IntDate(target).ToSeirekiString("yyyy/MM/dd") + " " + target.ToLongTimeString() );
				}

				/// <summary>
				/// すべて選択します。
				/// </summary>
				public void SelectAll() {
						// The rectangle starts at the top-left cell and covers every header column
						// and every data row. Its width is the header column count, so it is one
						// wider when the EDoc column is present. The table is then asked to bring
						// the first column into view.
						this.TableMain.SelectedArea = new Rectangle(0, 0, TableMain.HeadColumns.Count, TableMain.DataRowCount);
						this.TableMain.EnsureColumnVisible(new Point(0, 0));
				}

				/// <summary>
				/// 対象のデータのメモ情報を編集するダイアログを呼び出します
				/// </summary>
				public EInvoiceBusinessActionResult<BEReceivedEInvoiceView> EditMemo() {
						// Returns null and shows no dialog unless exactly one row is selected, in
						// the same sense as IsSelectedLine.
						if ( this.IsSelectedLine == false ) {
								return null;
						}
						EInvoiceBusinessActionResult<BEReceivedEInvoiceView> result = new EInvoiceBusinessActionResult<BEReceivedEInvoiceView>();
						// SelectedReceived returns a clone, so the edited comment goes only into
						// that copy and into result.Target. The displayed row keeps its old
						// comment until the caller applies the change to the table.
						var target = this.SelectedReceived;
						// The dialog gets the current comment and the process state and is shown
						// with the parent control as owner. The using block disposes it after it
						// closes.
						using ( var editMemo = new EditMemoDialog(target.Comment, m_Controller.ProcessState) ) {
								if ( editMemo.ShowDialog(this.Parent) == DialogResult.OK ) {
										// 編集データを更新します。
										target.Comment = editMemo.EditedMemo;
										// 更新データを一時保持します。
										result.Target = target;
								} else {
										// Any result other than OK sets RequestsStop and leaves
										// Target unset.
										result.RequestsStop = true;
								}
						}
						return result;
				}
				#endregion パブリックメソッド
				#region テーブルイベント

				/// <summary>
				/// Cell values come from this handler, which the table calls with a row index and
				/// cell name, rather than being written into cells by the data methods. This is why
				/// those methods only reset the row count and call RefreshCellValues.
				/// </summary>
				private void TableMain_DemandCellData(object sender, DemandCellEventArgs args) {
						args.NewValue = GetDisplayValue(args.RowIndex, args.Name);
				}

				private object GetDisplayValue(int rowIndex, string cellName) {
						// A cell name with no adapter gets an empty string. The row index is used
						// directly as an index into m_Entities.
						if ( m_CellDataAdaptersForNameSearch.ContainsKey(cellName) ) {
								return m_CellDataAdaptersForNameSearch[cellName].RetrieveDisplayValue(this.m_Entities[rowIndex], m_Controller.MasterManager);
						} else {
								return string.Empty;
						}
				}

				/// <summary>
				/// セルのサイズ変更
				/// </summary>
				private void TableMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e) {
						// Only header drags are handled; body resizes are ignored here. The body
						// column under a header is found through GetPartnerBodyColumnName and
						// changed by the same amount, so header and body stay the same width.
						if ( e.ResizedTarget != ResizedTarget.Header ) {
								return;
						}
						// The EDoc header has one cell but its body has a link image cell and a
						// count cell. The change goes to the header cell and to the count cell
						// only, so the image cell keeps its width. The minimum here is ColumnEDoc
						// (10) rather than 3. Example: a header cell at 12 dragged by -5 would
						// reach 7, so the increase is clamped to -2 and the cell ends at 10.
						if ( e.TargetName == TableNames.HeaderColumnEDoc ) {
								var header = TableMain.HeadColumns[e.TargetName];
								var body = TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(e.TargetName)];
								// 最小幅を下回らないように増分を補正する
								if ( header.Cells[TableNames.HeaderCellEDoc].TextWidth + e.IncreasedWidth < TableItemWidths.ColumnEDoc ) {
										e.IncreasedWidth = -1f * ( header.Cells[TableNames.HeaderCellEDoc].TextWidth - TableItemWidths.ColumnEDoc );
								}
								header.Cells[TableNames.HeaderCellEDoc].TextWidth += e.IncreasedWidth;
								body.Cells[TableNames.BodyCellEDocCount].TextWidth += e.IncreasedWidth;
								return;
						}

						if ( e.IncreasedWidth == 0 ) { return; }

						// 最小幅を下回らないように増分を補正する
						var headerColumn = TableMain.HeadColumns[e.TargetName];
						// Other columns cannot go below 3. Example: a cell at 5 dragged by -4
						// would reach 1, so the increase becomes -(5-3) = -2 and the cell ends at
						// 3. Cells[0] is used because each of these columns has a single cell.
						if ( headerColumn.Cells[0].TextWidth + e.IncreasedWidth < 3f ) {
								e.IncreasedWidth = -1f * ( headerColumn.Cells[0].TextWidth - 3f );
						}
						headerColumn.Cells[0].TextWidth += e.IncreasedWidth;
						// The body partner gets the already clamped increase, so a clamped drag
						// shrinks header and body by the same amount.
						var bodyColumn = TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(e.TargetName)];
						bodyColumn.Cells[0].TextWidth += e.IncreasedWidth;
				}

				private void TableMain_PopupTipHelp(object sender, TipHelpEventArgs e) {
						// Tooltips appear only for the comment cell, whose tooltip is enabled in
						// CreateBodyColumnMemo. The text is that row's comment, and the popup is
						// cancelled when the comment is null, empty or whitespace, the same case
						// in which AdapterMemo returns -1.
						if ( e.CellName != TableNames.BodyCellComment ) { return; }

						e.TipText = m_Entities[e.Point.Y].Comment;
						e.Cancel = string.IsNullOrWhiteSpace(e.TipText);
				}

				private void ContextMenuItemRestoreDefault_Click(object sender, EventArgs e) {
						// Resets widths, by name, for every header column in GetHeaderColumnList.
						// That list contains the EDoc column exactly when the controller has the
						// EDoc area enabled, which matches what InitializeTable built. Each header
						// column, its body partner and their first cells return to the
						// TableItemWidths defaults.
						TableNames.GetHeaderColumnList(this.m_Controller).ForEach(itemName => {
								TableMain.HeadColumns[itemName].TextWidth = TableItemWidths.GetDefaultColumnWidth(itemName);
								TableMain.HeadColumns[itemName].Cells[0].TextWidth = TableItemWidths.GetDefaultColumnWidth(itemName);
								// The EDoc body column has two cells, so they are reset separately
								// to 6 and 4. These equal CellEDocLink and CellEDocCount and add
								// up to the column's default width of 10.
								if ( itemName == TableNames.HeaderColumnEDoc ) {
										TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(itemName)].TextWidth = TableItemWidths.GetDefaultColumnWidth(itemName);
										TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(itemName)].Cells[0].TextWidth = 6;
										TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(itemName)].Cells[1].TextWidth = 4;
								} else {
										TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(itemName)].TextWidth = TableItemWidths.GetDefaultColumnWidth(itemName);
										TableMain.BodyColumns[TableNames.GetPartnerBodyColumnName(itemName)].Cells[0].TextWidth = TableItemWidths.GetDefaultColumnWidth(itemName);
								}
						});
				}

				private void TableMain_DoubleClickCell(object sender, CellEventArgs args) {
						// Only double-clicks on data rows raise DoubleClickRow. The event carries
						// no row, so handlers can read SelectedReceived or SelectedReceivedList to
						// find the record.
						if ( args.ElementType == ViewElementType.Row ) {
								DoubleClickRow?.Invoke(this, new EventArgs());
						}
				}

				private void TableMain_ClickCell(object sender, CellEventArgs args) {
						// A click on either part of the EDoc column opens the document popup for
						// the selected record. This happens only when the EDoc area is enabled,
						// the click is on a data row and exactly one row is selected.
						if ( args.CellName == TableNames.BodyCellEDoc ||
							  args.CellName == TableNames.BodyCellEDocCount ) {
								if ( !m_Controller.EDocDataAreaEnabled ||
										args.ElementType != ViewElementType.Row ||
										SelectedReceived == null ) {
										// 未使用オプション、対象外セル選択、行未選択の場合は処理終了
										return;
								}
								var value = TableMain.GetCellValue(args.Point.Y, TableNames.BodyCellEDoc);
								// The value is read back from the EDoc image cell. Null or -1
								// means there is no image index, and the click is ignored.
								if ( value == null || (int)value == -1 ) {
										return;
								}
								// 証憑リンク状況を更新
								m_Controller.RefreshEDockLink(SelectedReceived.Id);
								// TormetoTableのセルを右端にしている為、右下にポップアップする
								Rectangle rect = TableMain.GetCellRectangle(this, args.Point.Y, TableNames.BodyCellEDoc);
								// When the records are in the Deleted state, the popup opens with
								// add, edit and delete all disabled; otherwise no option is
								// restricted. SelectedReceived is read again for the popup and
								// gives a fresh clone.
								ShowPopupOptions showOptions = this.m_Controller.ProcessState == ProcessState.Deleted ? ShowPopupOptions.DisableAdd | ShowPopupOptions.DisableEdit | ShowPopupOptions.DisableDelete : ShowPopupOptions.None;
								m_Controller.EDocIntegrator.ShowPopup(this, new Point(rect.Left, rect.Bottom), ToolStripDropDownDirection.Default, SelectedReceived, showOptions);
						}
				}
				private void TableMain_DragEnter(object sender, DragEventArgs e) {
						// All drag handlers share these guards: nothing happens for deleted
						// records, a missing controller, drops turned off, or the EDoc area
						// disabled.
						if ( this.m_Controller.ProcessState == ProcessState.Deleted ) { return; }
						if ( m_Controller == null || TableMain.AllowDrop == false || m_Controller.EDocDataAreaEnabled == false ) {
								return;
						}
						// The drop is offered as Copy only while file paths are being dragged;
						// otherwise the effect is None, which later makes DragDrop return early.
						e.Effect = (e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None);
				}

				private void TableMain_DragLeave(object sender, EventArgs e) {
						if ( this.m_Controller.ProcessState == ProcessState.Deleted ) { return; }
						if ( m_Controller == null || TableMain.AllowDrop == false || m_Controller.EDocDataAreaEnabled == false ) {
								return;
						}
						// Leaving the table removes the row highlight left by DragOver.
						ClearColumnStyle();
				}

				/// <summary>
				/// While files are dragged, marks the data row under the cursor with a NavajoWhite
				/// background.
				/// </summary>
				private void TableMain_DragOver(object sender, DragEventArgs e) {
						if ( this.m_Controller.ProcessState == ProcessState.Deleted ) { return; }
						if ( m_Controller == null || TableMain.AllowDrop == false || m_Controller.EDocDataAreaEnabled == false ) {
								return;
						}

						//ビュー座標系
						var clientPoint = TableMain.PointToClient(new Point(e.X, e.Y));
						//ビュー位置 : オフセットを元に見出し行を除いた本体行のIndexを取得し、表示開始位置分の位置を加算
						int index = TableMain.GetBodyRowIndex(clientPoint);
						// The index from GetBodyRowIndex counts from the first visible row, so it
						// is range-checked before ViewRowStart is added. When the cursor is
						// outside the data rows, the highlight is cleared.
						if ( index < 0 || index >= TableMain.DataRowCount ) {
								ClearColumnStyle();
								return;
						}
						// Example: with ViewRowStart 20 and the cursor over the third visible row,
						// index 2 becomes row 22.
						index += TableMain.ViewRowStart;

						//マウス下にデータがあった場合に背景色処理を行う
						if ( TableMain.Rows[index].Style != null ) { return; }
						// Reached only when the row under the cursor has no style yet, so the
						// table is not repainted while the cursor stays on the same row. Clearing
						// first keeps at most one row highlighted.
						ClearColumnStyle();
						TableMain.Rows[index].Style = new TormetoColumnStyle() { BackColor = Color.NavajoWhite };
						TableMain.Refresh();
				}

				private void TableMain_DragDrop(object sender, DragEventArgs e) {
						if ( this.m_Controller.ProcessState == ProcessState.Deleted ) { return; }
						// DragEnter sets Copy only for file drops, so this check drops anything
						// else.
						if ( e.Effect != DragDropEffects.Copy ) { return; }

						//ビュー座標系
						var clientPoint = TableMain.PointToClient(new Point(e.X, e.Y));
						//ビュー位置 : オフセットを元に見出し行を除いた本体行のIndexを取得し、表示開始位置分の位置を加算
						int index = TableMain.GetBodyRowIndex(clientPoint);
						// The same visible-row index as in DragOver; drops outside the data rows
						// are ignored.
						if ( index < 0 || index >= TableMain.DataRowCount ) { return; }

						// The record is cloned before it goes to the controller, so the list entry
						// itself is not handed on.
						var receivedData = m_Entities[index + TableMain.ViewRowStart].Clone();

						var files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
						// Paths are sorted with the default string comparison, so the integrator
						// receives them in sorted order rather than in the order the drag source
						// supplied. Each one is added as an attached DocumentItem.
						Array.Sort(files);
						foreach ( var path in files ) {
								m_Controller.EDocIntegrator.Items.Add(new DocumentItem(path, DocumentItemState.Attached));
						}

						// ReflectionEDocDocument gets the cloned record after every dropped file
						// is in the integrator's Items, and then the highlight is removed.
						m_Controller.ReflectionEDocDocument(receivedData);
						ClearColumnStyle();
				}

				private void ClearColumnStyle() {
						// Removes the style from every data row, then repaints the table once.
						for ( int i = 0; i < this.TableMain.DataRowCount; i++ ) {
								this.TableMain.Rows[i].Style = null;
						}
						this.TableMain.Refresh();
				}
				#endregion テーブルイベント


				#region テーブル設定

				/// <summary>
				/// ヘッダー列アダプターのリストを返します。
				/// </summary>
				private IEnumerable<TormetoColumn> CreateHeaderColumns() {
						// Column order depends on the sort order. Status always comes first and
						// the sort key column second, followed by the EDoc column when it is
						// enabled, then the remaining columns, with the comment column last. The
						// Text order keeps type second. Each case must match CreateBodyColumns
						// case for case, so that header and body columns line up.
						switch ( m_Controller.SortOrderType ) {
								case BEReceivedEInvoiceCondition.SortOrderType.Text:
										yield return CreateHeaderColumnUsage();
										yield return CreateHeaderColumnType();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateHeaderColumnEDoc();
										}
										yield return CreateHeaderColumnInvoiceNumber();
										yield return CreateHeaderColumnBusinessRegistrationNumber();
										yield return CreateHeaderColumnBusinessRegistrationName();
										yield return CreateHeaderColumnClaimDate();
										yield return CreateHeaderColumnAmount();
										yield return CreateHeaderColumnReceivedDate();
										yield return CreateHeaderColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate:
										yield return CreateHeaderColumnUsage();
										yield return CreateHeaderColumnReceivedDate();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateHeaderColumnEDoc();
										}
										yield return CreateHeaderColumnType();
										yield return CreateHeaderColumnInvoiceNumber();
										yield return CreateHeaderColumnBusinessRegistrationNumber();
										yield return CreateHeaderColumnBusinessRegistrationName();
										yield return CreateHeaderColumnClaimDate();
										yield return CreateHeaderColumnAmount();
										yield return CreateHeaderColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ClaimDate:
										yield return CreateHeaderColumnUsage();
										yield return CreateHeaderColumnClaimDate();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateHeaderColumnEDoc();
										}
										yield return CreateHeaderColumnType();
										yield return CreateHeaderColumnInvoiceNumber();
										yield return CreateHeaderColumnBusinessRegistrationNumber();
										yield return CreateHeaderColumnBusinessRegistrationName();
										yield return CreateHeaderColumnAmount();
										yield return CreateHeaderColumnReceivedDate();
										yield return CreateHeaderColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber:
										yield return CreateHeaderColumnUsage();
										yield return CreateHeaderColumnBusinessRegistrationNumber();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateHeaderColumnEDoc();
										}
										yield return CreateHeaderColumnType();
										yield return CreateHeaderColumnInvoiceNumber();
										yield return CreateHeaderColumnBusinessRegistrationName();
										yield return CreateHeaderColumnClaimDate();
										yield return CreateHeaderColumnAmount();
										yield return CreateHeaderColumnReceivedDate();
										yield return CreateHeaderColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.Amount:
										yield return CreateHeaderColumnUsage();
										yield return CreateHeaderColumnAmount();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateHeaderColumnEDoc();
										}
										yield return CreateHeaderColumnType();
										yield return CreateHeaderColumnInvoiceNumber();
										yield return CreateHeaderColumnBusinessRegistrationNumber();
										yield return CreateHeaderColumnBusinessRegistrationName();
										yield return CreateHeaderColumnClaimDate();
										yield return CreateHeaderColumnReceivedDate();
										yield return CreateHeaderColumnMemo();
										break;
								default:
										// Because this is an iterator, the throw happens when
										// InitializeTable enumerates the sequence, not when the
										// method is called.
										throw new EInvoiceException("想定外の並び順です。");
						}
				}
				/// <summary>
				/// ヘッダー 状態列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnUsage() {
						// Each header column holds one cell at (0,0), one unit high and as wide as
						// its column. The other header builders follow the same pattern with their
						// own names, captions and widths.
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnUsage, TableItemWidths.ColumnUsage);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellUsage, TableNames.HeaderCellUsageText, 0, 0, 1, TableItemWidths.ColumnUsage));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー EDoc列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnEDoc() {
						// The EDoc header is a single cell across the full width of 10, while the
						// body column below splits the same width into two cells.
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnEDoc, TableItemWidths.ColumnEDoc);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellEDoc, TableNames.HeaderCellEDocText, 0, 0, 1, TableItemWidths.ColumnEDoc));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 種類列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnType() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnType, TableItemWidths.ColumnType);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellType, TableNames.HeaderCellTypeText, 0, 0, 1, TableItemWidths.ColumnType));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 証憑番号を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnInvoiceNumber() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnInvoiceNumber, TableItemWidths.ColumnInvoiceNumber);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellInvoiceNumber, TableNames.HeaderCellInvoiceNumberText, 0, 0, 1, TableItemWidths.ColumnInvoiceNumber));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 送信元事業者番号を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnBusinessRegistrationNumber() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnBusinessRegistrationNumber, TableItemWidths.ColumnBusinessRegistrationNumber);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellBusinessRegistrationNumber, TableNames.HeaderCellBusinessRegistrationNumberText, 0, 0, 1, TableItemWidths.ColumnBusinessRegistrationNumber));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 送信元事業者名称を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnBusinessRegistrationName() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnBusinessRegistrationName, TableItemWidths.ColumnBusinessRegistrationName);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellBusinessRegistrationName, TableNames.HeaderCellBusinessRegistrationNameText, 0, 0, 1, TableItemWidths.ColumnBusinessRegistrationName));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 請求日を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnClaimDate() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnClaimDate, TableItemWidths.ColumnClaimDate);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellClaimDate, TableNames.HeaderCellClaimDateText, 0, 0, 1, TableItemWidths.ColumnClaimDate));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 請求金額を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnAmount() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnAmount, TableItemWidths.ColumnAmount);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellAmount, TableNames.HeaderCellAmountText, 0, 0, 1, TableItemWidths.ColumnAmount));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー 受信日時を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnReceivedDate() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnReceivedDate, TableItemWidths.ColumnReceivedDate);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellReceivedDate, TableNames.HeaderCellReceivedDateText, 0, 0, 1, TableItemWidths.ColumnReceivedDate));
						return headerColumn;
				}

				/// <summary>
				/// ヘッダー メモを返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateHeaderColumnMemo() {
						var headerColumn = CreateAllowUserResizeColumn(TableNames.HeaderColumnComment, TableItemWidths.ColumnMemo);
						headerColumn.Cells.Add(CreateHeaderCell(TableNames.HeaderCellComment, TableNames.HeaderCellCommentText, 0, 0, 1, TableItemWidths.ColumnMemo));
						return headerColumn;
				}

				/// <summary>
				/// ユーザーリサイズが可能なカラムを作成します
				/// </summary>
				private static TormetoColumn CreateAllowUserResizeColumn(string name, float textWidth) {
						// Every header and body column is created through this helper, so all of
						// them allow user resizing.
						return new TormetoColumn(name, textWidth) {
								AllowUserResize = true,
						};
				}

				/// <summary>
				/// 保守用書式のヘッダーセルを作成します
				/// </summary>
				private static TormetoCell CreateHeaderCell(string cellName, string caption, float pointX, float pointY, float height, float width) {
						// Header cells are text cells with a fixed caption, centred both ways,
						// drawn with a 3D border and the report title colours. All callers pass
						// position (0,0) and height 1.
						var cell = new TormetoCell(cellName, CellType.Text, pointX, pointY) {
								CanResize = true,                  //サイズ調整可能
						};
						//アライメント設定
						cell.CellStyle.Alignment = StringAlignment.Center;
						cell.CellStyle.LineAlignment = StringAlignment.Center;
						//枠描画
						cell.CellStyle.Border = BorderStyle.Fixed3D;
						cell.TextHeight = height;
						cell.TextWidth = width;
						cell.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor,
																DefaultLabelStyle.ReportTitleBackColor);
						cell.CellStyle.FixText = caption;
						return cell;
				}

				/// <summary>
				/// 明細列アダプターのリストを返します。
				/// </summary>
				private IEnumerable<TormetoColumn> CreateBodyColumns() {
						// Mirrors CreateHeaderColumns case for case; the two switches must keep
						// the same order for every sort type.
						switch ( m_Controller.SortOrderType ) {
								case BEReceivedEInvoiceCondition.SortOrderType.Text:
										yield return CreateBodyColumnUsage();
										yield return CreateBodyColumnType();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateBodyColumnEDoc();
										}
										yield return CreateBodyColumnInvoiceNumber();
										yield return CreateBodyColumnBusinessRegistrationNumber();
										yield return CreateBodyColumnBusinessRegistrationName();
										yield return CreateBodyColumnClaimDate();
										yield return CreateBodyColumnAmount();
										yield return CreateBodyColumnReceivedDate();
										yield return CreateBodyColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate:
										yield return CreateBodyColumnUsage();
										yield return CreateBodyColumnReceivedDate();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateBodyColumnEDoc();
										}
										yield return CreateBodyColumnType();
										yield return CreateBodyColumnInvoiceNumber();
										yield return CreateBodyColumnBusinessRegistrationNumber();
										yield return CreateBodyColumnBusinessRegistrationName();
										yield return CreateBodyColumnClaimDate();
										yield return CreateBodyColumnAmount();
										yield return CreateBodyColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.ClaimDate:
										yield return CreateBodyColumnUsage();
										yield return CreateBodyColumnClaimDate();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateBodyColumnEDoc();
										}
										yield return CreateBodyColumnType();
										yield return CreateBodyColumnInvoiceNumber();
										yield return CreateBodyColumnBusinessRegistrationNumber();
										yield return CreateBodyColumnBusinessRegistrationName();
										yield return CreateBodyColumnAmount();
										yield return CreateBodyColumnReceivedDate();
										yield return CreateBodyColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber:
										yield return CreateBodyColumnUsage();
										yield return CreateBodyColumnBusinessRegistrationNumber();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateBodyColumnEDoc();
										}
										yield return CreateBodyColumnType();
										yield return CreateBodyColumnInvoiceNumber();
										yield return CreateBodyColumnBusinessRegistrationName();
										yield return CreateBodyColumnClaimDate();
										yield return CreateBodyColumnAmount();
										yield return CreateBodyColumnReceivedDate();
										yield return CreateBodyColumnMemo();
										break;
								case BEReceivedEInvoiceCondition.SortOrderType.Amount:
										yield return CreateBodyColumnUsage();
										yield return CreateBodyColumnAmount();
										if ( m_Controller.EDocDataAreaEnabled ) {
												yield return CreateBodyColumnEDoc();
										}
										yield return CreateBodyColumnType();
										yield return CreateBodyColumnInvoiceNumber();
										yield return CreateBodyColumnBusinessRegistrationNumber();
										yield return CreateBodyColumnBusinessRegistrationName();
										yield return CreateBodyColumnClaimDate();
										yield return CreateBodyColumnReceivedDate();
										yield return CreateBodyColumnMemo();
										break;
								default:
										throw new EInvoiceException("想定外の並び順です。");
						}
				}

				/// <summary>
				/// 明細 状態列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnUsage() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnUsage, TableItemWidths.ColumnUsage);
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellUsage, 0, 0, 1, TableItemWidths.ColumnUsage));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 Eドキュメント列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnEDoc() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnEDoc, TableItemWidths.ColumnEDoc);
						// The EDoc body column holds two cells side by side on one line: the link
						// image at x 0 with width 6 and the count text at x 6 with width 4,
						// together filling the column width of 10.
						bodyColumn.Cells.Add(CreateImageBodyCell(TableNames.BodyCellEDoc, 0, 0, 1, TableItemWidths.CellEDocLink));
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellEDocCount, TableItemWidths.CellEDocLink, 0, 1, TableItemWidths.CellEDocCount));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 種類列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnType() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnType, TableItemWidths.ColumnType);
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellType, 0, 0, 1, TableItemWidths.ColumnType));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 証憑番号を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnInvoiceNumber() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnInvoiceNumber, TableItemWidths.ColumnInvoiceNumber);
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellInvoiceNumber, 0, 0, 1, TableItemWidths.ColumnInvoiceNumber));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 送信元事業者番号
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnBusinessRegistrationNumber() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnBusinessRegistrationNumber, TableItemWidths.ColumnBusinessRegistrationNumber);
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellBusinessRegistrationNumber, 0, 0, 1, TableItemWidths.ColumnBusinessRegistrationNumber));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 送信元事業者名称を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnBusinessRegistrationName() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnBusinessRegistrationName, TableItemWidths.ColumnBusinessRegistrationName);
						bodyColumn.Cells.Add(CreateTextBodyCell(TableNames.BodyCellBusinessRegistrationName, 0, 0, 1, TableItemWidths.ColumnBusinessRegistrationName));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 請求日を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnClaimDate() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnClaimDate, TableItemWidths.ColumnClaimDate);
						bodyColumn.Cells.Add(CreateDateBodyCell(TableNames.BodyCellClaimDate, 0, 0, 1, TableItemWidths.ColumnClaimDate));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 請求金額を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnAmount() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnAmount, TableItemWidths.ColumnAmount);
						bodyColumn.Cells.Add(CreateMoneyBodyCell(TableNames.BodyCellAmount, 0, 0, 1, TableItemWidths.ColumnAmount));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 受信日時を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnReceivedDate() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnReceivedDate, TableItemWidths.ColumnReceivedDate);
						bodyColumn.Cells.Add(CreateDateBodyCell(TableNames.BodyCellReceivedDate, 0, 0, 1, TableItemWidths.ColumnReceivedDate));
						return bodyColumn;
				}

				/// <summary>
				/// 明細 コメント列を返します。
				/// </summary>
				/// <returns></returns>
				private TormetoColumn CreateBodyColumnMemo() {
						var bodyColumn = CreateAllowUserResizeColumn(TableNames.BodyColumnComment, TableItemWidths.ColumnMemo);
						// The comment is shown as an image cell rather than as text. Its tooltip
						// is switched on here, and TableMain_PopupTipHelp fills in the text.
						var cell = CreateImageBodyCell(TableNames.BodyCellComment, 0, 0, 1, TableItemWidths.ColumnMemo);
						cell.ToolTipVisible = true;
						cell.ToolTipBehaviour = ToolTipBehaviour.Default;
						bodyColumn.Cells.Add(cell);
						return bodyColumn;
				}

				/// <summary>
				/// 標準書式の明細のボディーセルを作成します.
				/// </summary>
				private static TormetoCell CreateBodyCell(string cellName, CellType cellType, float pointX, float pointY, float height, float width, StringAlignment alignment = StringAlignment.Center) {
						// Body cells are display-only: editing, enabling and tab stop are all
						// turned off. Borders are drawn only on the left and bottom, and AltStyle
						// gives alternate rows their own colours. Alignment defaults to centre,
						// but every helper below passes its own: Near for text and images, Far for
						// dates and money.
						var cell = new TormetoCell(cellName, cellType, pointX, pointY) {
								AllowUserResize = true,            //列幅変更可能
						};
						cell.CanResize = true;                     //サイズ調整可能
																   //アライメント設定
						cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
						cell.CellStyle.Alignment = alignment;
						cell.CellStyle.LineAlignment = StringAlignment.Center;
						cell.TextHeight = height;
						cell.TextWidth = width;
						cell.EditMode = false;
						cell.Enabled = false;
						cell.TabStop = false;
						//枠描画
						cell.CellStyle.Border = BorderStyle.FixedSingle;
						cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom;
						cell.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportRowForeColor, DefaultLabelStyle.ReportRowBackColor);
						cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.ReportRowAltForeColor, DefaultLabelStyle.ReportRowAltBackColor);
						return cell;
				}

				/// <summary>
				/// テキスト描画の明細セルを作成します.
				/// </summary>
				private static TormetoCell CreateTextBodyCell(string cellName, float pointX, float pointY, float height, float width) {
						return CreateBodyCell(cellName, CellType.Label, pointX, pointY, height, width, StringAlignment.Near);
				}

				/// <summary>
				/// イメージ描画の明細セルを作成します.
				/// </summary>
				private static TormetoCell CreateImageBodyCell(string cellName, float pointX, float pointY, float height, float width) {
						// An image cell draws the entry of the table's image list chosen by the
						// index its adapter returns.
						return CreateBodyCell(cellName, CellType.Image, pointX, pointY, height, width, StringAlignment.Near);
				}

				/// <summary>
				/// 日付描画の明細セルを作成します.
				/// </summary>
				private static TormetoCell CreateDateBodyCell(string cellName, float pointX, float pointY, float height, float width) {
						// Dates are labels aligned to the right; the date adapters add a space in
						// front of their text.
						return CreateBodyCell(cellName, CellType.Label, pointX, pointY, height, width, StringAlignment.Far);
				}

				/// <summary>
				/// 金額描画の明細セルを作成します.
				/// </summary>
				private static TormetoCell CreateMoneyBodyCell(string cellName, float pointX, float pointY, float height, float width) {
						// Amount cells are number cells backed by decimal that allow negative
						// values, with FormatComma on and the limit and length settings at zero.
						// AdapterAmount supplies the raw amount rather than preformatted text.
						var cell = CreateBodyCell(cellName, CellType.Number, pointX, pointY, height, width, StringAlignment.Far);
						cell.MaxLimit = default(decimal);
						cell.MinLimit = default(decimal);
						cell.LimitLength = 0;
						cell.MinusLimitLength = 0;
						cell.DecimalDigit = 99;
						cell.AllowMinus = true;
						cell.FormatComma = true;
						cell.FormatDecimal = false;
						cell.TableType = typeof(decimal);
						return cell;
				}

				/// <summary>
				/// Names used to find columns and cells in the table and to key the adapter
				/// dictionary, plus the header captions. Header and body column names pair one to
				/// one through GetPartnerBodyColumnName.
				/// </summary>
				private static class TableNames {
						public const string HeaderColumnUsage = "HeaderColumnUsage";
						public const string HeaderColumnEDoc = "HeaderColumnEDoc";
						public const string HeaderColumnType = "HeaderColumnType";
						public const string HeaderColumnInvoiceNumber = "HeaderColumnInvoiceNumber";
						public const string HeaderColumnBusinessRegistrationNumber = "HeaderColumnBusinessRegistrationNumber";
						public const string HeaderColumnBusinessRegistrationName = "HeaderColumnBusinessRegistrationName";
						public const string HeaderColumnClaimDate = "HeaderColumnClaimDate";
						public const string HeaderColumnAmount = "HeaderColumnAmount";
						public const string HeaderColumnReceivedDate = "HeaderColumnReceivedDate";
						public const string HeaderColumnComment = "HeaderColumnComment";

						public const string HeaderCellUsage = "HeaderCellUsage";
						public const string HeaderCellEDoc = "HeaderCellEDoc";
						public const string HeaderCellType = "HeaderCellType";
						public const string HeaderCellInvoiceNumber = "HeaderCellInvoiceNumber";
						public const string HeaderCellBusinessRegistrationNumber = "HeaderCellBusinessRegistrationNumber";
						public const string HeaderCellBusinessRegistrationName = "HeaderCellBusinessRegistrationName";
						public const string HeaderCellClaimDate = "HeaderCellClaimDate";
						public const string HeaderCellAmount = "HeaderCellAmount";
						public const string HeaderCellReceivedDate = "HeaderCellReceivedDate";
						public const string HeaderCellComment = "HeaderCellComment";

						/// <summary>
						/// Captions shown in the header cells. GetHeaderData writes its own copies
						/// of the same words for the clipboard, so a caption change needs both
						/// places.
						/// </summary>
						public const string HeaderCellUsageText = "状態";
						public const string HeaderCellEDocText = "証憑";
						public const string HeaderCellTypeText = "種類";
						public const string HeaderCellInvoiceNumberText = "証憑番号";
						public const string HeaderCellBusinessRegistrationNumberText = "送信元事業者番号";
						public const string HeaderCellBusinessRegistrationNameText = "送信元事業者名称";
						public const string HeaderCellClaimDateText = "請求日";
						public const string HeaderCellAmountText = "請求金額";
						public const string HeaderCellReceivedDateText = "受信日時";
						public const string HeaderCellCommentText = "コメント";

						public const string BodyColumnUsage = "BodyColumnUsage";
						public const string BodyColumnEDoc = "BodyColumnEDoc";
						public const string BodyColumnType = "BodyColumnType";
						public const string BodyColumnInvoiceNumber = "BodyColumnInvoiceNumber";
						public const string BodyColumnBusinessRegistrationNumber = "BodyColumnBusinessRegistrationNumber";
						public const string BodyColumnBusinessRegistrationName = "BodyColumnBusinessRegistrationName";
						public const string BodyColumnClaimDate = "BodyColumnClaimDate";
						public const string BodyColumnAmount = "BodyColumnAmount";
						public const string BodyColumnReceivedDate = "BodyColumnReceivedDate";
						public const string BodyColumnComment = "BodyColumnComment";

						public const string BodyCellUsage = "BodyCellUsage";
						public const string BodyCellEDoc = "BodyCellEDoc";
						/// <summary>
						/// The EDoc body column is the only one with two cells, so it has two body
						/// cell names but only one header cell.
						/// </summary>
						public const string BodyCellEDocCount = "BodyCellEDocCount";
						public const string BodyCellType = "BodyCellType";
						public const string BodyCellInvoiceNumber = "BodyCellInvoiceNumber";
						public const string BodyCellBusinessRegistrationNumber = "BodyCellBusinessRegistrationNumber";
						public const string BodyCellBusinessRegistrationName = "BodyCellBusinessRegistrationName";
						public const string BodyCellClaimDate = "BodyCellClaimDate";
						public const string BodyCellAmount = "BodyCellAmount";
						public const string BodyCellReceivedDate = "BodyCellReceivedDate";
						public const string BodyCellComment = "BodyCellComment";

						/// <summary>
						/// ヘッダー列名から対応する本体書式の列名を返します。
						/// </summary>
						/// <param name="headerColumnName"></param>
						/// <returns></returns>
						public static string GetPartnerBodyColumnName(string headerColumnName) {
								// An unknown header name throws EInvoiceException, so a new header
								// column needs a case here and in GetDefaultColumnWidth.
								switch ( headerColumnName ) {
										case HeaderColumnUsage:
												return BodyColumnUsage;
										case HeaderColumnEDoc:
												return BodyColumnEDoc;
										case HeaderColumnType:
												return BodyColumnType;
										case HeaderColumnInvoiceNumber:
												return BodyColumnInvoiceNumber;
										case HeaderColumnBusinessRegistrationNumber:
												return BodyColumnBusinessRegistrationNumber;
										case HeaderColumnBusinessRegistrationName:
												return BodyColumnBusinessRegistrationName;
										case HeaderColumnClaimDate:
												return BodyColumnClaimDate;
										case HeaderColumnAmount:
												return BodyColumnAmount;
										case HeaderColumnReceivedDate:
												return BodyColumnReceivedDate;
										case HeaderColumnComment:
												return BodyColumnComment;
										default:
												throw new EInvoiceException("想定外のヘッダーカラム名です。");
								}
						}

						/// <summary>
						/// ヘッダー列名リストを返します。
						/// </summary>
						/// <returns></returns>
						public static List<string> GetHeaderColumnList(ITableController controller) {
								// The order here is fixed and does not follow the sort order,
								// because the list is used to look columns up by name. The EDoc
								// name is present exactly when the EDoc area is enabled, as in
								// InitializeTable.
								if ( controller.EDocDataAreaEnabled ) {
										return new List<string>() { HeaderColumnUsage, HeaderColumnEDoc, HeaderColumnType, HeaderColumnInvoiceNumber, HeaderColumnBusinessRegistrationNumber, HeaderColumnBusinessRegistrationName, HeaderColumnClaimDate, HeaderColumnAmount, HeaderColumnReceivedDate, HeaderColumnComment };
								} else {
										return new List<string>() { HeaderColumnUsage, HeaderColumnType, HeaderColumnInvoiceNumber, HeaderColumnBusinessRegistrationNumber, HeaderColumnBusinessRegistrationName, HeaderColumnClaimDate, HeaderColumnAmount, HeaderColumnReceivedDate, HeaderColumnComment };
								}
						}
				}

				/// <summary>
				/// Default widths in the table's TextWidth units. The EDoc column's 10 equals
				/// CellEDocLink 6 plus CellEDocCount 4, and the resize handler also uses ColumnEDoc
				/// as that column's smallest width.
				/// </summary>
				private static class TableItemWidths {
						public const int ColumnUsage = 18;
						public const int ColumnEDoc = 10;
						public const int CellEDocLink = 6;
						public const int CellEDocCount = 4;
						public const int ColumnType = 13;
						public const int ColumnInvoiceNumber = 10;
						public const int ColumnBusinessRegistrationNumber = 17;
						public const int ColumnBusinessRegistrationName = 25;
						public const int ColumnClaimDate = 11;
						public const int ColumnAmount = 17;
						public const int ColumnReceivedDate = 20;
						public const int ColumnMemo = 10;

						/// <summary>
						/// Maps a header column name to its default width for the restore-defaults
						/// menu; the comment column uses ColumnMemo.
						/// </summary>
						public static int GetDefaultColumnWidth(string headerColumnName) {
								switch ( headerColumnName ) {
										case TableNames.HeaderColumnUsage:
												return ColumnUsage;
										case TableNames.HeaderColumnEDoc:
												return ColumnEDoc;
										case TableNames.HeaderColumnType:
												return ColumnType;
										case TableNames.HeaderColumnInvoiceNumber:
												return ColumnInvoiceNumber;
										case TableNames.HeaderColumnBusinessRegistrationNumber:
												return ColumnBusinessRegistrationNumber;
										case TableNames.HeaderColumnBusinessRegistrationName:
												return ColumnBusinessRegistrationName;
										case TableNames.HeaderColumnClaimDate:
												return ColumnClaimDate;
										case TableNames.HeaderColumnAmount:
												return ColumnAmount;
										case TableNames.HeaderColumnReceivedDate:
												return ColumnReceivedDate;
										case TableNames.HeaderColumnComment:
												return ColumnMemo;
										default:
												throw new EInvoiceException("想定外のヘッダーカラム名です。");
								}
						}
				}



				#endregion テーブル設定


				#region データソース⇔テーブル表示内容

				/// <summary>
				/// 表示のセル1個のデータアダプターのインターフェース
				/// </summary>
				private interface IReceivedListTableCellAdapter {
						/// <summary>
						/// テーブル書式列のカラム名を返します。
						/// </summary>
						string ColumnName { get; }
						/// <summary>
						/// テーブル書式列のセル名を返します。
						/// </summary>
						string CellName { get; }
						/// <summary>
						/// テーブル書式列に対するヘッダー列のセル名を返します。
						/// </summary>
						string PartnerHeaderCellName { get; }

						/// <summary>
						/// データソースから表示内容を返します。
						/// </summary>
						object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager);
				}

				/// <summary>
				/// セルへのデータ書込結果を格納するクラスです。
				/// </summary>
				private class CellDataWriteResult {
						/// <summary>
						/// 書込が成功したか(エラーメッセージ結果が無しか)
						/// </summary>
						public bool IsSuccess {
								get;
						}

						/// <summary>
						/// データソースへ変更があったか
						/// </summary>
						public bool DataChanged {
								get;
						}

						/// <summary>
						/// エラー等でセル値をクリアするか
						/// </summary>
						public bool NeedsClearInputCellValue {
								get;
						}

						/// <summary>
						/// データ書込成功時に、次の行へ移動するか
						/// </summary>
						public bool IsMoveForSuccess {
								get;
						}

						/// <summary>
						/// 各プロパティを初期化します。
						/// </summary>
						/// <param name="success">書込が成功したか</param>
						/// <param name="dataChanged">データソースへ変更があったか</param>
						/// <param name="needsClearInputCellValue">エラー等でセル値をクリアするか</param>
						/// <param name="isMoveForSuccess">データ書込成功時に、次の行へ移動するか</param>
						public CellDataWriteResult(bool success, bool dataChanged, bool needsClearInputCellValue = false, bool isMoveForSuccess = true) {
								this.IsSuccess = success;
								this.DataChanged = dataChanged;
								this.NeedsClearInputCellValue = needsClearInputCellValue;
								this.IsMoveForSuccess = isMoveForSuccess;
						}
				}

				/// <summary>
				/// ヘッダー列「状態」のアダプターです。
				/// </summary>
				private class AdapterUsage : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnUsage; } }
						public string CellName { get { return TableNames.BodyCellUsage; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderCellUsage; } }

						/// <summary>
						/// Maps the four usage states to their labels. Any other value throws
						/// EInvoiceException, which comes up while the table asks for the cell or
						/// while copy text is built.
						/// </summary>
						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								switch ( target.UsageStatus ) {
										case BEReceivedEInvoice.Usage.Unconfirmed:
												return "未確認";
										case BEReceivedEInvoice.Usage.Confirmed:
												return "確認済";
										case BEReceivedEInvoice.Usage.Unavailable:
												return "利活用不可";
										case BEReceivedEInvoice.Usage.Used:
												return "利活用済";
										default:
												throw new EInvoiceException("想定外の利用状態です。");
								}
						}
				}

				/// <summary>
				/// ヘッダー列「Eドキュメント」のアダプターです。
				/// </summary>
				private class AdaptereDoc : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnUsage; } }
						public string CellName { get { return TableNames.BodyCellEDoc; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderCellUsage; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// Returns an image index, not text: 1 when the record has at least
								// one EDoc link and 2 when it has none, which are the second and
								// third images added in GetLabelImages. The link count is fetched
								// through the master manager each time the cell is asked for.
								int count = masterManager.GetEDocLinkCount(target.Id);
								if ( count == 0 ) {
										return 2;
								} else {
										return 1;
								}
						}
				}

				/// <summary>
				/// ヘッダー列「Eドキュメント件数」のアダプターです。
				/// </summary>
				private class AdaptereDocCount : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnUsage; } }
						public string CellName { get { return TableNames.BodyCellEDocCount; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderCellUsage; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// Shows the link count next to the image, for example ×3 for three
								// links; with no links the cell is blank.
								int count = masterManager.GetEDocLinkCount(target.Id);
								if ( count != 0 ) {
										return String.Format("×{0}",count);
								} else {
										return string.Empty;
								}
						}
				}

				/// <summary>
				/// ヘッダー列「種類」のアダプターです。
				/// </summary>
				private class AdapterType : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnType; } }
						public string CellName { get { return TableNames.BodyCellType; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderCellType; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// Joins an optional marker with the type label. Example: an
								// invoice with an empty AccessPointId shows ＊請求書, and one with a
								// non-empty AccessPointId shows only 請求書.
								return (GetIsImportText(target) + GetDataTypeText(target));
						}

						private static string GetDataTypeText(BEReceivedEInvoiceView target) {
								switch ( target.DataType ) {
										case BEReceivedEInvoice.Type.Invoice:
												return "請求書";
										case BEReceivedEInvoice.Type.SelfBilling:
												return "仕入明細書";
										default:
												throw new Exception("想定外のデータタイプです。");
								}
						}

						private static string GetIsImportText(BEReceivedEInvoiceView target) {
								if ( target.AccessPointId != Guid.Empty ) {
										return "";
								}
								return "＊";
						}
				}


				/// <summary>
				/// ヘッダー列「証憑番号」のアダプターです。
				/// </summary>
				private class AdapterInvoiceNumber : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnInvoiceNumber; } }
						public string CellName { get { return TableNames.BodyCellInvoiceNumber; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnInvoiceNumber; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								return target.InvoiceNumber;
						}
				}

				/// <summary>
				/// ヘッダー列「送信元事業者番号」のアダプターです。
				/// </summary>
				private class AdapterBusinessRegistrationNumber : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnBusinessRegistrationNumber; } }
						public string CellName { get { return TableNames.BodyCellBusinessRegistrationNumber; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnBusinessRegistrationNumber; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								return target.SenderBusinessRegistrationNumber;
						}
				}

				/// <summary>
				/// ヘッダー列「送信元事業者名称」のアダプターです。
				/// </summary>
				private class AdapterBusinessRegistrationName : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnBusinessRegistrationName; } }
						public string CellName { get { return TableNames.BodyCellBusinessRegistrationName; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnBusinessRegistrationName; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								return target.SenderBusinessRegistrationName;
						}
				}

				/// <summary>
				/// ヘッダー列「請求日」のアダプターです。
				/// </summary>
				private class AdapterClaimDate : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnClaimDate; } }
						public string CellName { get { return TableNames.BodyCellClaimDate; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnClaimDate; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// A space goes in front of the claim date text, which
								// OutputTextTool formats using the master manager's KoyomiMode.
								return " " + OutputTextTool.GetDateText(target.ClaimDate, true, masterManager.KoyomiMode);
						}
				}

				/// <summary>
				/// ヘッダー列「請求金額」のアダプターです。
				/// </summary>
				private class AdapterAmount : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnAmount; } }
						public string CellName { get { return TableNames.BodyCellAmount; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnAmount; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// Returns the amount itself, chosen by the master manager's tax
								// type: AmountWithTax for WithTax and AmountWithoutTax for
								// anything else. The number cell handles its display format.
								return masterManager.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.AmountWithTax : target.AmountWithoutTax;
						}
				}

				/// <summary>
				/// ヘッダー列「受信日」のアダプターです。
				/// </summary>
				private class AdapterReceivedDate : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnReceivedDate; } }
						public string CellName { get { return TableNames.BodyCellReceivedDate; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnReceivedDate; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// The same leading space and OutputTextTool formatting as the
								// claim date, but the received time includes the time of day.
								return " " + OutputTextTool.GetDateTimeText(target.ReceivedTime, true, masterManager.KoyomiMode);
						}
				}

				/// <summary>
				/// ヘッダー列「コメント」のアダプターです。
				/// </summary>
				private class AdapterMemo : IReceivedListTableCellAdapter {
						public string ColumnName { get { return TableNames.BodyColumnComment; } }
						public string CellName { get { return TableNames.BodyCellComment; } }
						public string PartnerHeaderCellName { get { return TableNames.HeaderColumnComment; } }

						public object RetrieveDisplayValue(BEReceivedEInvoiceView target, TableRelationMasterManager masterManager) {
								// Returns an image index: 0, the first image in GetLabelImages,
								// when the comment has visible text, and -1 otherwise. The -1 case
								// is the same one in which TableMain_PopupTipHelp cancels its
								// tooltip.
								return (string.IsNullOrWhiteSpace(target.Comment) == false) ? 0 : -1;
						}
				}

				/// <summary>
				/// Yields one adapter for each of the eleven body cell names, both EDoc cells
				/// included. Initialize turns them into the lookup keyed by cell name, so each must
				/// report a different CellName.
				/// </summary>
				private IEnumerable<IReceivedListTableCellAdapter> CreateCellDataAdapters() {
						yield return new AdapterUsage();
						yield return new AdaptereDoc();
						yield return new AdaptereDocCount();
						yield return new AdapterType();
						yield return new AdapterInvoiceNumber();
						yield return new AdapterBusinessRegistrationNumber();
						yield return new AdapterBusinessRegistrationName();
						yield return new AdapterClaimDate();
						yield return new AdapterAmount();
						yield return new AdapterReceivedDate();
						yield return new AdapterMemo();
				}
				#endregion データソース⇔テーブル表示内容
		}
}
