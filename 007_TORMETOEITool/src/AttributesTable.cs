/*
 * Shows product attribute name/value pairs in a grid that requests each cell value through an
 * event, and turns selected rows into tab-separated copy text. Initialize wires the caller's
 * selection and mouse handlers and rebuilds the columns from AttributesTableDesigner. SetValues
 * keeps a private copy of the pairs and sets the grid's row count. Cell requests are then answered
 * from that copy by row index. Copy and select-all depend on the pointer being over the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.EITool
{
    /// <summary>
    /// 商品属性情報一覧
    /// </summary>
    public partial class AttributesTable : UserControl
    {
        /// <summary>
        /// Snapshot of the attribute entries taken by SetValues; it is null until then, and both
        /// cell lookups and GetRowCopyData index into it.
        /// </summary>
        List<AttributesDisplayEntity> m_ViewTargets;

        /// <summary>
        /// Requires a non-empty row selection and the pointer inside the grid; otherwise
        /// GetRowCopyData returns null.
        /// </summary>
        public bool RowCopyEnabled { get { return MainView.SelectedArea.Height > 0 && ContainsCursor; } }
        public bool SelectAllEnabled { get { return MainView.DataRowCount > 0 && ContainsCursor; } }
        /// <summary>
        /// The screen-based MousePosition is converted into grid client coordinates so it can be
        /// compared with the client rectangle.
        /// </summary>
        private bool ContainsCursor { get { return MainView.ClientRectangle.Contains(MainView.PointToClient(MousePosition)); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributesTable"/> class.
        /// </summary>
        public AttributesTable()
        {
            InitializeComponent();
        }

        #region イベント
        /// <summary>
        /// Each call attaches the handlers again with +=, but the head and body columns are cleared
        /// first, so they are replaced rather than added twice.
        /// </summary>
        public void Initialize(EventHandler mainView_SelectedAreaChanged, MouseEventHandler mainView_MouseMove)
        {
            MainView.SelectedAreaChanged += mainView_SelectedAreaChanged;
            MainView.MouseMove += mainView_MouseMove;

            MainView.BackColor = SystemColors.Control;

            MainView.BackColor = SystemColors.Control;
            MainView.HeadColumns.DefaultStyle.ForeColor = TORMETO.Controls.DefaultLabelStyle.TableTitleForeColor;
            MainView.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TableTitleBackColor;
            MainView.BodyColumns.DefaultStyle.ForeColor = TORMETO.Controls.DefaultLabelStyle.TableRowForeColor;
            MainView.BodyColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TableRowBackColor;
            MainView.BodyColumns.DefaultAltStyle.ForeColor = TORMETO.Controls.DefaultLabelStyle.TableRowAltForeColor;
            MainView.BodyColumns.DefaultAltStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TableRowAltBackColor;

            MainView.HeadColumns.Clear();
            MainView.BodyColumns.Clear();
            foreach(var column in AttributesTableDesigner.CreateHeaderColumns())
            {
                MainView.HeadColumns.Add(column);
            }
            foreach(var column in AttributesTableDesigner.CreateBodyColumns())
            {
                MainView.BodyColumns.Add(column);
            }
            MainView.UpdateView();
        }
        #endregion

        #region SetValues
        /// <summary>
        /// 指定した情報リストを元に、明細表示を設定します。
        /// </summary>
        /// <param name="targets"></param>
        internal void SetValues(List<AttributesDisplayEntity> targets)
        {
            // A new list is built so the caller can change its own list afterwards without
            // affecting the grid; passing null throws from the List constructor.
            m_ViewTargets = new List<AttributesDisplayEntity>(targets);
            // Row count comes from the copy, keeping the grid's rows in step with the entries that
            // DemandCellData looks up.
            MainView.DataRowCount = m_ViewTargets.Count;
            MainView.UpdateView();
        }
        #endregion

        #region コピー用値取得
        /// <summary>
        /// 商品属性情報のコピー用の値を取得する
        /// </summary>
        /// <returns>コピー用データ（選択されていない場合はnull）</returns>
        public string GetRowCopyData()
        {
            if (!RowCopyEnabled)
            {
                return null;
            }
            // Lines are added in order: header first, then each selected entry, each followed by a
            // newline.
            var sb = new StringBuilder();
            sb.AppendLine(CreateHeaderCopyData());
            // The selection's Y and Height pick a contiguous row range; for example, Y=0 and
            // Height=2 copies entries 0 and 1. Each entry contributes its full CopyData text,
            // ignoring the selected columns.
            CreateBodyCopyData(m_ViewTargets.GetRange(MainView.SelectedArea.Y, MainView.SelectedArea.Height))
                .ForEach(target => sb.AppendLine(target));
            return sb.ToString();
        }

        /// <summary>
        /// 商品属性情報項目のコピー用データ作成
        /// </summary>
        /// <returns>属性情報項目コピー用データ</returns>
        private string CreateHeaderCopyData()
        {
            // The two column titles are tab-joined into one header line.
            return string.Join("\t", new[] { "属性項目", "属性内容" });
        }

        /// <summary>
        /// 商品属性情報明細のコピー用データ行リストを作成
        /// </summary>
        /// <returns>商品属性情報コピー用データ行リスト</returns>
        private List<string> CreateBodyCopyData(List<AttributesDisplayEntity> targets)
        {
            return targets.ConvertAll(target => target.CopyData);
        }
        #endregion

        #region SelectAll処理
        public void SelectAll()
        {
            // Covers every head column and every data row; with 0 rows the height is 0, so
            // RowCopyEnabled stays false.
            MainView.SelectedArea = new Rectangle(0, 0, MainView.HeadColumns.Count, MainView.DataRowCount);
            // Brings the first column back into view after selecting everything.
            MainView.EnsureColumnVisible(new Point(0, 0));
        }
        #endregion

        #region データ要求イベント
        private void MainView_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // The row index selects an entry in m_ViewTargets, and the column name picks which of
            // its values is shown.
            args.NewValue = GetCellValue(m_ViewTargets[args.RowIndex], args.Name);
        }

        /// <summary>
        /// 商品属性情報一覧のセルの値を取得する
        /// </summary>
        /// <param name="source">商品属性情報表示用Entity</param>
        /// <param name="cellName">カラム化名</param>
        /// <returns>指定した一覧表示項目に対応する値</returns>
        private object GetCellValue(AttributesDisplayEntity source, string cellName)
        {
            switch (cellName)
            {
                case "NameBodyCell":
                    return source.Name;
                case "ValueBodyCell":
                    return source.Value;
            }
            // Column names other than NameBodyCell and ValueBodyCell show an empty string.
            return string.Empty;
        }
        #endregion
    }
}
