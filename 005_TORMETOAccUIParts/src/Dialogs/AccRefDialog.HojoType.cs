using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccRefDialog<T>
    {
        /// <summary>一覧に出している補助科目の階層（補助・中科目・小科目）</summary>
        public HojoType HojoType { get; set; }
    }
}
