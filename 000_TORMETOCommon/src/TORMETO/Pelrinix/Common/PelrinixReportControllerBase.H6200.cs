using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private BEEDocUploadDataArea m_EDocUploadDataArea;

        private BEEDocUploadSetting m_EDocUploadSetting;

        private bool m_EDocUploadSettingLoaded;

        private EDocIntegrator m_EDocIntegrator;

        /// <summary>電子保存（eDOC）の保存先（初めて使うときに読みます）</summary>
        public BEEDocUploadDataArea EDocUploadDataArea
        {
            get
            {
                if (m_EDocUploadDataArea == null)
                {
                    BusinessEntityResult<BEEDocUploadDataArea> result = CPEDocUploadDataAreaFactory.Create().Get(this.CallerId);
                    if (result.Status == BusinessStatus.Error)
                    {
                        throw new TormetoException(result.ErrorMessage);
                    }
                    m_EDocUploadDataArea = result.Target ?? new BEEDocUploadDataArea();
                }
                return m_EDocUploadDataArea;
            }
        }

        /// <summary>このプログラムの電子保存（eDOC）の設定（なければ null。初めて使うときに読みます）</summary>
        public BEEDocUploadSetting EDocUploadSetting
        {
            get
            {
                if (!m_EDocUploadSettingLoaded)
                {
                    BusinessEntityResult<List<BEEDocUploadSetting>> result = CPEDocUploadSettingFactory.Create().Find(
                        this.CallerId, new BEEDocUploadSettingCondition { ProgramId = this.ClientInfo.ProgramId });
                    if (result.Status == BusinessStatus.Error)
                    {
                        throw new TormetoException(result.ErrorMessage);
                    }
                    m_EDocUploadSetting = result.Target.SingleOrDefault();
                    m_EDocUploadSettingLoaded = true;
                }
                return m_EDocUploadSetting;
            }
        }

        /// <summary>電子保存（eDOC）への連携（初めて使うときに作ります）</summary>
        public EDocIntegrator EDocIntegrator
        {
            get
            {
                if (m_EDocIntegrator == null)
                {
                    var integrator = new EDocIntegrator(this.EDocUploadDataArea.Url, this.ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm);
                    integrator.ClientInfo = this.ClientInfo;
                    integrator.UploadDataArea = this.EDocUploadDataArea;
                    integrator.UploadSetting = this.EDocUploadSetting;
                    m_EDocIntegrator = integrator;
                }
                return m_EDocIntegrator;
            }
        }
    }
}
