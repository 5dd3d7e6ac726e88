/*
 * Adds calendar settings derived from the company's KoyomiMode, an entry point for the condition
 * dialog, and the e-document upload area load that Load runs after the base load.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class ReportOutputControllerBaseEx
    {
        /// <summary>法人の暦（西暦・和暦）</summary>
        public KoyomiMode GetKoyomiMode
        {
            get { return this.XComp.Comp.KoyomiMode; }
        }

        /// <summary>法人の暦に合わせた日付のカレンダーの表示</summary>
        public CalendarStyle GetCalendarStyle
        {
            // Any mode other than Seireki maps to Wareki.
            get { return this.GetKoyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki; }
        }

        /// <summary>データ領域の電子証憑（eDOC）の保存先</summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; private set; }

        /// <summary>電子証憑の連携（保存先が有効なときだけ。なければ null）</summary>
        public EDocIntegrator EDocIntegrator { get; private set; }

        /// <summary>集計条件の画面を出します。OK で閉じたら true。</summary>
        public bool ShowConditionDialog(System.Windows.Forms.Form owner)
        {
            // The dialog is created on first use through the ConditionDialog property.
            return this.ConditionDialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>データ領域の電子証憑の保存先を読み、有効なら連携を用意します。続けてよければ true。</summary>
        private bool LoadEDocUploadDataArea()
        {
            BusinessEntityResult<BEEDocUploadDataArea> result = CPEDocUploadDataAreaFactory.Create().Get(this.CallerId);
            // Only an Error status stops the load; any other status continues with the returned
            // target.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            this.EDocUploadDataArea = result.Target;
            // EDocIntegrator stays null when the area is disabled, so code that uses it has to
            // check for null.
            if (this.EDocUploadDataArea.Enabled)
            {
                this.EDocIntegrator = new EDocIntegrator(this.EDocUploadDataArea.Url, this.ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm)
                {
                    ClientInfo = this.ClientInfo,
                    UploadDataArea = this.EDocUploadDataArea,
                };
            }
            return true;
        }
    }
}
