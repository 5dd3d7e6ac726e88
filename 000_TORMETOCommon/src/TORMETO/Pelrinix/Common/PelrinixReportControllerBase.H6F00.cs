/*
 * Adds the constructor that takes the main form through its interface, plus members that reset
 * column widths and redraw the list from the current view document.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T> : PelrinixReportControllerCore
    {
        /// <summary>
        /// コンストラクタ（メイン画面を出力画面の窓口で受け取ります）
        /// </summary>
        /// <param name="mainForm">メイン画面（フォームであること）</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixReportControllerBase(IOutputMainForm mainForm, IContainer container)
            : this((Form)mainForm, container)
        {
        }

        /// <summary>
        /// 画面の列（集計項目）の幅を、帳票が決めている初めの幅に戻します。
        /// </summary>
        public virtual void RestoreDefaultWidth()
        {
            // Defaults come from a fresh GetKomokuColumnList call; columns are matched by Name,
            // and a column with no default keeps its width.
            List<KomokuItem> defaults = this.GetKomokuColumnList();
            foreach (KomokuItem item in this.KomokuColumnList)
            {
                KomokuItem defaultItem = defaults.FirstOrDefault(target => target.Name == item.Name);
                if (defaultItem != null)
                {
                    item.ColumnWidth = defaultItem.ColumnWidth;
                }
            }
        }

        /// <summary>
        /// 表示している計算結果で、照会画面の一覧を表示し直します（列幅を戻した後など）。
        /// </summary>
        public void RestoreList()
        {
            PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
            // Nothing happens before the first calculation, since ViewDocument is null then; the
            // redraw is reported as not cancelled.
            if (viewForm != null && this.ViewDocument != null)
            {
                viewForm.NotifyViewCompleted(false, this.ViewDocument);
            }
        }
    }
}
