using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 請求一覧表の画面です。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>データモデルを取得します。</summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>コントローラを取得・設定します。</summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>インスタンスを生成します。</summary>
        public MainForm()
        {
            this.components = new System.ComponentModel.Container();
            this.ReportController = new ReportController(this, this.components);
        }

        /// <summary>必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用されているリソースに後処理を実行します。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
