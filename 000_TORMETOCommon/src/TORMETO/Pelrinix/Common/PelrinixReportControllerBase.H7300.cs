using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration.Models;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票コントローラーの、型の引数によらない部分です（画面の基本クラスが帳票コントローラーを受け取るときの型）。
    /// </summary>
    public interface PelrinixReportControllerCore : IPelrinixReportController
    {
    }

    public abstract partial class PelrinixReportControllerBase<T> : PelrinixReportControllerCore
    {
        private BEEDocUploadSetting m_EDocUploadSetting;
        private bool m_EDocUploadSettingLoaded;

        /// <summary>
        /// 出力の処理の状態のうち、出力の画面と結果です。
        /// </summary>
        public partial class OutputWorkerStateBase
        {
            /// <summary>出力を始めた画面（待機画面・メッセージの親）</summary>
            public IWin32Window Owner { get; set; }

            /// <summary>出力した PDF を電子保存（eDOC）するときの文書の情報</summary>
            public object EDocItemTag { get; set; }

            /// <summary>出力するデータがあったなら true（出力の後に決まります）</summary>
            public bool IsExistData { get; set; }
        }

        /// <summary>
        /// 項目列（集計項目）の列幅を初期状態に戻します。
        /// </summary>
        public virtual void RestoreDefaultWidth()
        {
            if (this.KomokuColumnList == null)
            {
                return;
            }
            foreach (KomokuItem item in this.KomokuColumnList)
            {
                item.ColumnWidth = KomokuItem.DefaultColumnWidth;
            }
        }

        /// <summary>このプログラムの電子保存（eDOC）の設定（なければ null。初めて使うときに読みます）</summary>
        protected BEEDocUploadSetting EDocUploadSetting
        {
            get
            {
                if (!this.m_EDocUploadSettingLoaded)
                {
                    BusinessEntityResult<List<BEEDocUploadSetting>> result = CPEDocUploadSettingFactory.Create().Find(
                        this.CallerId, new BEEDocUploadSettingCondition { ProgramId = this.ClientInfo.ProgramId });
                    if (result.Status == BusinessStatus.Error)
                    {
                        throw new TormetoException(result.ErrorMessage);
                    }
                    this.m_EDocUploadSetting = result.Target.SingleOrDefault();
                    this.m_EDocUploadSettingLoaded = true;
                }
                return this.m_EDocUploadSetting;
            }
        }

        /// <summary>電子保存（eDOC）する PDF の文書の情報（帳票名）を作ります。</summary>
        /// <param name="condition">出力した印刷条件</param>
        protected virtual object CreateEDocItemTag(T condition)
        {
            return this.Title;
        }

        /// <summary>出力した PDF を電子保存（eDOC）に送ります。</summary>
        /// <param name="filePath">出力した PDF</param>
        /// <param name="itemTag">文書の情報（送る処理の呼び出し元の状態として渡します）</param>
        protected void PdfUpload(string filePath, object itemTag)
        {
            BusinessEntityResult<BEEDocUploadDataArea> area = CPEDocUploadDataAreaFactory.Create().Get(this.CallerId);
            if (area.Status == BusinessStatus.Error)
            {
                throw new TormetoException(area.ErrorMessage);
            }
            EDocIntegrator integrator = new EDocIntegrator((area.Target ?? new BEEDocUploadDataArea()).Url,
                this.ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm);
            integrator.UploadDataArea = area.Target;
            integrator.UploadSetting = this.EDocUploadSetting;
            integrator.Items.Add(new DocumentItem(filePath, DocumentItemState.Added));
            integrator.BatchJob(itemTag);
            integrator.JoinBatchJob();
        }
    }
}
