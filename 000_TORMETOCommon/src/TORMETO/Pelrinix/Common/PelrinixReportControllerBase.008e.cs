using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.OutputTools.WrapOffice;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// Excel に出力します。Excel のブックを作り、帳票の Excel 用の見栄え情報の明細の項目（印字しない書式を除く）を列に、
        /// 選んでいる印刷条件で計算した行を行にして書きます。Excel を使えないときはその旨を表示します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        public virtual void ExportExcel(Form parent)
        {
            try
            {
                using (WrapExcel excel = new WrapExcel())
                {
                    excel.Create(false);
                    List<string> invisible = this.GetInvisibleTypeList();
                    List<OutputItem> items = this.GetOutputDesignLayoutExcel().GetItemCollection(OutputClass.Body).Cast<OutputItem>()
                        .Where(item => !invisible.Contains(item.ColumnType) && !invisible.Contains(item.Name)).ToList();
                    for (int col = 0; col < items.Count; col++)
                    {
                        excel.SetCellValue(new Cell(1, col + 1), items[col].Name, true);
                    }
                    BusinessResult result = this.CalculateOutput((T)this.CurrentCondition.CloneBySerializer());
                    if (result.Status != BusinessStatus.Ok)
                    {
                        TormetoBusinessErrorBox.Show(parent, result);
                        return;
                    }
                    System.Reflection.PropertyInfo target = result.GetType().GetProperty("Target");
                    int row = 2;
                    foreach (object record in (target != null ? target.GetValue(result, null) as IEnumerable : null) ?? new object[0])
                    {
                        for (int col = 0; col < items.Count; col++)
                        {
                            System.Reflection.PropertyInfo property = record.GetType().GetProperty(items[col].Name);
                            object value = property != null ? property.GetValue(record, null) : null;
                            excel.SetCellValue(new Cell(row, col + 1), value != null ? value.ToString() : string.Empty, !(value is decimal || value is int || value is short || value is long));
                        }
                        row++;
                    }
                    excel.Show();
                }
            }
            catch (TormetoException ex)
            {
                TormetoMessageBox.ShowExclamation(parent, ex.Message, this.Caption);
            }
        }
    }
}
