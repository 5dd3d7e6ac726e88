using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 未読のデジタルインボイスを送信元ごとに並べ、受信する送信元をチェックする表です。
    /// </summary>
    public class UnreadDocumentTable : UserControl
    {
        private TormetoTable MainTable;
        private UnreadDataManager m_Manager;

        public UnreadDocumentTable()
        {
            this.MainTable = new TormetoTable();
            this.SuspendLayout();
            this.MainTable.AutoInputMode = true;
            this.MainTable.Dock = DockStyle.Fill;
            this.MainTable.ImeMode = ImeMode.Disable;
            this.MainTable.InputFrameMode = true;
            this.MainTable.Name = "MainTable";
            this.MainTable.TabIndex = 1;
            this.MainTable.CellValueChanged += new EditingCellEventHandler(this.MainTable_CellValueChanged);
            this.MainTable.DemandCellData += new DemandCellDataEventHandler(this.MainTable_DemandCellData);
            this.MainTable.ClickCell += new CellEventHandler(this.MainTable_ClickCell);
            this.Controls.Add(this.MainTable);
            this.Name = "UnreadDocumentTable";
            this.ResumeLayout(false);
        }

        private List<UnreadDataManager.Row> Rows => m_Manager?.Rows ?? new List<UnreadDataManager.Row>();

        internal void Initialize(UnreadDataManager manager)
        {
            m_Manager = manager;

            MainTable.BackColor = SystemColors.Control;
            MainTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainTable.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            MainTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            MainTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            MainTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            MainTable.HeadColumns.Clear();
            MainTable.BodyColumns.Clear();
            foreach (TormetoColumn column in UnreadDocumentTableDesigner.CreateHeaderColumns())
            {
                MainTable.HeadColumns.Add(column);
            }
            foreach (TormetoColumn column in UnreadDocumentTableDesigner.CreateBodyColumns())
            {
                MainTable.BodyColumns.Add(column);
            }

            MainTable.DataRowCount = Rows.Count;
            MainTable.UpdateView();
        }

        /// <summary>すべての行のチェックを変えます。</summary>
        public void ChangeAllChecked(bool newValue)
        {
            MainTable.ValidateInputRow();
            Rows.ForEach(row => row.Checked = newValue);
            MainTable.RefreshCellValues();
        }

        /// <summary>
        /// 取引先の情報（事業者登録番号ごとに受信するか）に従ってチェックを変えます。含まれない番号の行はそのままです。
        /// </summary>
        public void ChangeCheckedByPartner(Dictionary<string, bool> findResult)
        {
            MainTable.ValidateInputRow();
            if (findResult == null)
            {
                return;
            }
            foreach (var row in Rows)
            {
                bool value;
                if (findResult.TryGetValue(row.Number, out value))
                {
                    row.Checked = value;
                }
            }
            MainTable.RefreshCellValues();
        }

        /// <summary>入力中の値を確定し、表のチェックを行に反映します。</summary>
        public void RetrieveData()
        {
            MainTable.ValidateInputRow();
            for (int rowIndex = 0; rowIndex < Math.Min(MainTable.DataRowCount, Rows.Count); rowIndex++)
            {
                Rows[rowIndex].Checked = (bool)MainTable.GetCellValue(rowIndex, UnreadDocumentTableDesigner.BodyCellNameCollection.Check);
            }
        }

        private void MainTable_DemandCellData(object sender, DemandCellEventArgs args)
        {
            var row = Rows.ElementAtOrDefault(args.RowIndex);
            args.NewValue = row == null ? (object)string.Empty : GetCellValue(row, args.Name);
        }

        private object GetCellValue(UnreadDataManager.Row row, string cellName)
        {
            switch (cellName)
            {
                case UnreadDocumentTableDesigner.BodyCellNameCollection.Check:
                    return row.Checked;
                case UnreadDocumentTableDesigner.BodyCellNameCollection.Number:
                    return row.Number;
                case UnreadDocumentTableDesigner.BodyCellNameCollection.Name:
                    return row.Name;
                case UnreadDocumentTableDesigner.BodyCellNameCollection.Count:
                    return row.Documents.Count;
                case UnreadDocumentTableDesigner.BodyCellNameCollection.DeliveredTime:
                    return OutputTextTool.GetDateTimeText(row.LatestDeliveredTime, true, m_Manager.KoyomiMode);
                default:
                    return string.Empty;
            }
        }

        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // チェック列はクリックで入力できるようにする
            if (args.ElementType == ViewElementType.BodyCell && MainTable.BodyColumns[0].Cells.GetCell(UnreadDocumentTableDesigner.BodyCellNameCollection.Check).CanInput)
            {
                MainTable.SetCellFocus(args.Point.Y, UnreadDocumentTableDesigner.BodyCellNameCollection.Check);
            }
        }

        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            MainTable.ValidateInputCellValue();
            if (args.CellName == UnreadDocumentTableDesigner.BodyCellNameCollection.Check && args.Point.Y < Rows.Count)
            {
                Rows[args.Point.Y].Checked = (bool)args.EditingValue;
            }
        }
    }
}
