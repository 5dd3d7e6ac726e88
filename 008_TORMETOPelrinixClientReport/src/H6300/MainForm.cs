using System.ComponentModel;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 入金明細表のメイン画面です。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>コントローラーが持つ部品の入れ物</summary>
        private IContainer components = new Container();

        /// <summary>表示用ドキュメント</summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>入金明細表コントローラー</summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 入金明細表のメイン画面を作ります。
        /// </summary>
        public MainForm()
        {
            this.Text = "入金明細表";
            this.ReportController = new ReportController(this, this.components);
        }
    }
}
