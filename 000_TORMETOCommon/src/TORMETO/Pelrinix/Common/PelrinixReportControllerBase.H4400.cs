/*
 * Dispatches a chosen output method to the overridable output members and keeps the snapshot that
 * DataPrev restores from. ExecuteSelectedOutput calls PrepareOutputCondition before every branch.
 * It then routes printer, PDF, split PDF and delivery through their virtual methods, each of which
 * by default calls ExecuteOutput with the same type; any other type goes to ExecuteOutput
 * directly. GetEDocTags builds the tag map for stored PDFs from the upload settings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 出力方法ごとの出力を呼び分けます（出力条件の画面を OK したあと）。印刷・PDF・分割 PDF・納品書発行は帳票が差し替えられます。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="type">選んだ出力方法</param>
        protected void ExecuteSelectedOutput(Form parent, OutputMethodType type)
        {
            // Runs for every method type, so an override that adjusts the output condition affects
            // all four named branches and the default one.
            this.PrepareOutputCondition();
            switch (type)
            {
                case OutputMethodType.Printer:
                    this.PrintNormal(parent);
                    break;
                case OutputMethodType.PdfFile:
                    this.CreatePdfFile(parent);
                    break;
                case OutputMethodType.SplitPDF:
                    this.CreateSplitPdfFile(parent);
                    break;
                case OutputMethodType.Delivery:
                    this.CreateDelivery(parent);
                    break;
                default:
                    this.ExecuteOutput(parent, type);
                    break;
            }
        }

        /// <summary>
        /// 今の印刷条件を、読み込んだときの条件（DataPrev で戻す先）として写しておきます。
        /// </summary>
        public void CloneCurrentCondition()
        {
            // Does nothing when there is no snapshot list or the selected title lies beyond it;
            // the entry is replaced by a clone, so later edits to CurrentCondition do not reach
            // it.
            if (this.OldConditionCollection != null && this.TitleNo < this.OldConditionCollection.Count)
            {
                this.OldConditionCollection[this.TitleNo] = (T)this.CurrentCondition.CloneBySerializer();
            }
        }

        /// <summary>
        /// 出力条件の画面の OK のあと、出力の前に呼ばれます（出力条件を出力に合わせるところ。既定では何もしません）。
        /// </summary>
        protected virtual void PrepareOutputCondition()
        {
        }

        /// <summary>印刷します（既定ではプリンターへの出力）。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void PrintNormal(Form parent)
        {
            this.ExecuteOutput(parent, OutputMethodType.Printer);
        }

        /// <summary>PDF ファイルを作ります。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void CreatePdfFile(Form parent)
        {
            this.ExecuteOutput(parent, OutputMethodType.PdfFile);
        }

        /// <summary>伝票ごとに分けた PDF ファイルを作ります。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void CreateSplitPdfFile(Form parent)
        {
            this.ExecuteOutput(parent, OutputMethodType.SplitPDF);
        }

        /// <summary>納品書を発行（送付）します。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void CreateDelivery(Form parent)
        {
            this.ExecuteOutput(parent, OutputMethodType.Delivery);
        }

        /// <summary>
        /// 電子保存（eDOC）する PDF に付ける情報（項目名と値）を、出力した行から作ります。既定では電子保存の設定で「保存区分」に
        /// 割り当てた項目に「電子取引」を入れます。
        /// </summary>
        /// <param name="entity">出力した行</param>
        protected virtual Dictionary<string, string> GetEDocTags(object entity)
        {
            var tags = new Dictionary<string, string>();
            // Reading either property may load it on first use; if either is null, the map is
            // empty.
            if (this.EDocUploadSetting == null || this.EDocUploadDataArea == null)
            {
                return tags;
            }
            // Every map key whose value is the storage-class label gets the fixed
            // electronic-transaction value; for example a map {"F1":"保存区分","F2":"other"} yields
            // {"F1":"電子取引"}.
            foreach (var item in this.EDocUploadSetting.GetMap(this.EDocUploadDataArea.ServiceType))
            {
                if (item.Value == "保存区分")
                {
                    tags[item.Key] = "電子取引";
                }
            }
            return tags;
        }
    }
}
