using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESMBCondition
    {
        /// <summary>締日の比べ方（締日を 0 にしなければ、締日が等しいものを探します）</summary>
        public WhereQueryOperator smb_smbOperator { get; set; }

        /// <summary>業務の比べ方（業務の締日を探します）</summary>
        public WhereQueryOperator smb_sysOperator { get; set; }
    }
}
