using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public class FinTechLogInSupport
    {
        public FinTechLogInSupport(ClientProcessInfo clientInfo, Action<bool> setAutoLogInChecked) { }
        public bool HasError => true;
        public string ErrorReason => "";
        public IExternalApiAccessor Accessor => null;
        public bool Execute(IWin32Window owner) => false;
        public void ChangeSettingIsAutoLogIn(bool isAutoLogIn) { }
    }
}
