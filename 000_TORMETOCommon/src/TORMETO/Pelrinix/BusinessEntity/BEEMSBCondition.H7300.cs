using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEEMSBCondition
    {
        /// <summary>部門コードの比べ方（部門コードを空にしなければ、部門コードが等しい部門を探します）</summary>
        public WhereQueryOperator emsb_kbnOperator { get; set; }
    }
}
