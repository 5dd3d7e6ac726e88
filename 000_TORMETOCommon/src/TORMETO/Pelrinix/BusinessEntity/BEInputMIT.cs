using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積入力の見積書１件（見出しと合計）です。
    /// </summary>
    [Serializable]
    public partial class BEInputMIT : BusinessEntityBase
    {
        /// <summary>見出し</summary>
        public BEInputMITH InputMITH { get; set; } = new BEInputMITH();

        /// <summary>合計</summary>
        public BEInputMITT InputMITT { get; set; } = new BEInputMITT();
    }
}
