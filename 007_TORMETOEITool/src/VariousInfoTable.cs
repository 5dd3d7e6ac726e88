/*
 * Shows a list of IVariousInfo items, each with a content name and an element, in a virtual
 * TormetoView grid. SetValues keeps a copy of the items and sets the row count; the view then
 * requests each visible cell through DemandCellData, and GetCellValue maps the cell name to the
 * matching property. One Initialize overload only applies the shared colors and rebuilds the
 * columns; the other also hooks the caller's selection and mouse handlers and attaches a context
 * menu. GetRowCopyData builds text from the selected rows under a two-column tab-separated header,
 * and SelectAll selects every column and row; both are enabled only while the mouse is over the
 * grid.
 */
using TORMETO.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.EITool
{
    /// <summary>
    /// 各種情報テーブルクラス
    /// </summary>
    public partial class VariousInfoTable: UserControl
    {
        #region プロパティ
        /// <summary>
        /// 行コピー使用可能状態
        /// </summary>
        public bool RowCopyEnabled
        {
            get
            {
                // True only when at least one row is selected and the pointer is over the grid;
                // GetRowCopyData returns null whenever this is false.
                return MainView.SelectedArea.Height > 0 && ContainsCursor;
            }
        }

        /// <summary>
        /// 全選択使用可能状態
        /// </summary>
        public bool SelectAllEnabled
        {
            get
            {
                // True only when the table holds rows and the pointer is over the grid, so
                // select-all is never enabled for an empty table.
                return MainView.DataRowCount > 0 && ContainsCursor;
            }
        }

        /// <summary>
        /// カーソルを乗せているかどうか
        /// </summary>
        private bool ContainsCursor
        {
            get
            {
                // Control.MousePosition is in screen coordinates and is converted to the view's
                // client coordinates before testing it against the client rectangle.
                return MainView.ClientRectangle.Contains(MainView.PointToClient(Control.MousePosition));
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// 表示データリスト
        /// </summary>
        private List<IVariousInfo> m_ViewTargets = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public VariousInfoTable()
        {
            // Creates MainView and subscribes DemandCellData; one of the Initialize overloads must
            // still build the columns.
            this.InitializeComponent();
        }

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 各種情報テーブルの項目が要求されたときに呼ばれる
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="args"></param>
        private void MainView_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 新しい表示値取得
            var source = m_ViewTargets[args.RowIndex];
            // The row index comes from the view and is used directly, so SetValues must have
            // filled m_ViewTargets before any cell is requested.
            args.NewValue = GetCellValue(source, args.Name);
        }

        #endregion

        #region Publicメソッド
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            //背景色の設定
            MainView.BackColor = System.Drawing.SystemColors.Control;

            // スタイル適用反映
            MainView.BackColor = System.Drawing.SystemColors.Control;
            // Header and body colors are taken from DefaultLabelStyle, so this table matches the
            // other tables styled from the same source.
            MainView.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainView.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            MainView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            MainView.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            MainView.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            //ヘッダー列初期化
            MainView.HeadColumns.Clear();

            //ボディ列初期化
            MainView.BodyColumns.Clear();

            //ヘッダー列追加
            foreach (var index in VariousInfoTableDesigner.CreateHeaderColumns())
            {
                //列追加
                MainView.HeadColumns.Add(index);
            }

            //ボディ列追加
            foreach (var index in VariousInfoTableDesigner.CreateBodyColumns())
            {
                //列追加
                MainView.BodyColumns.Add(index);
            }

            //表示更新
            MainView.UpdateView();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="mainView_SelectedAreaChanged"></param>
        /// <param name="mainView_MouseMove"></param>
        /// <param name="contextMenuStrip"></param>
        public void Initialize(System.EventHandler mainView_SelectedAreaChanged, MouseEventHandler mainView_MouseMove, ContextMenuStrip contextMenuStrip)
        {
            // イベント追加
            MainView.SelectedAreaChanged += mainView_SelectedAreaChanged;
            // Handlers are added with +=, so calling this overload again subscribes them a second
            // time.
            MainView.MouseMove += mainView_MouseMove;
            // コンテキスト
            MainView.ContextMenuStrip = contextMenuStrip;

            //背景色の設定
            MainView.BackColor = System.Drawing.SystemColors.Control;

            // スタイル適用反映
            MainView.BackColor = System.Drawing.SystemColors.Control;
            // Apart from the handlers and context menu, this overload sets the same colors and
            // columns as the parameterless Initialize.
            MainView.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainView.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            MainView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            MainView.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            MainView.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            //ヘッダー列初期化
            MainView.HeadColumns.Clear();

            //ボディ列初期化
            MainView.BodyColumns.Clear();

            //ヘッダー列追加
            foreach (var index in VariousInfoTableDesigner.CreateHeaderColumns())
            {
                //列追加
                MainView.HeadColumns.Add(index);
            }

            //ボディ列追加
            foreach (var index in VariousInfoTableDesigner.CreateBodyColumns())
            {
                //列追加
                MainView.BodyColumns.Add(index);
            }

            //表示更新
            MainView.UpdateView();
        }
        
        /// <summary>
        /// テーブルへデータを設定する
        /// </summary>
        /// <param name="targets"></param>
        internal void SetValues(List<IVariousInfo> targets)
        {
            // Copies the list, so later adds or removes on the caller's list do not change the
            // rows shown; the items themselves are shared.
            m_ViewTargets = new List<IVariousInfo>(targets);
            // The row count limits which row indexes the view asks for through DemandCellData.
            MainView.DataRowCount = m_ViewTargets.Count;

            MainView.UpdateView();
        }

        /// <summary>
        /// 行のデータ取得
        /// </summary>
        /// <returns></returns>
        public string GetRowCopyData()
        {
            // コピー状態でない場合、nullを返す
            if (!RowCopyEnabled)
            {
                return null;
            }

            // コピー用文字列作成
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // ヘッダー
            result.AppendLine(CreateHeaderCopyData());
            // 表示する明細取得
            CreateBodyCopyData(m_ViewTargets.GetRange(MainView.SelectedArea.Y, MainView.SelectedArea.Height)).ForEach(
                target =>
                {
                    // Each selected row adds one line; with SelectedArea.Y = 1 and Height = 2,
                    // GetRange yields rows 1 and 2, so the result holds three lines including the
                    // header.
                    result.AppendLine(target);
                });
            // AppendLine ends every line, the last one included, with Environment.NewLine.
            return result.ToString();
        }

        /// <summary>
        /// ヘッダーのコピー用データを作成する
        /// </summary>
        /// <returns></returns>
        private string CreateHeaderCopyData()
        {
            // Two column titles joined by tabs form the header line of the copied text.
            return string.Join("\t", new string[] { "支払条件等", "金額、日付等" });
        }

        /// <summary>
        /// 表示する明細を作成する
        /// </summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        private List<string> CreateBodyCopyData(List<IVariousInfo> targets)
        {
            // Each item supplies its own text through CopyData; this method only collects those
            // strings in row order.
            return targets.ConvertAll(target => target.CopyData);
        }

        /// <summary>
        /// 全選択
        /// </summary>
        public void SelectAll()
        {
            // 選択エリア設定
            MainView.SelectedArea = new System.Drawing.Rectangle(0, 0, MainView.HeadColumns.Count, MainView.DataRowCount);
            // 表示されていない項目を画面内に
            MainView.EnsureColumnVisible(new System.Drawing.Point(0, 0));
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 表示値を作成する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private object GetCellValue(IVariousInfo source, string cellName)
        {
            // Cell names are matched as exact strings against the name the view reports; any body
            // column with another name shows an empty string.
            switch (cellName)
            {
                case "ContentNameBodyCell":
                    //項目
                    return source.ContentName;
                case "ElementBodyCell":
                    //要素
                    return source.Element;
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
