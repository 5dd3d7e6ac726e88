using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会社の設定（コード桁数、部門管理など）を持つコントローラです。仕訳の入力表のコントローラが列幅などを決めるのに使います。
    /// </summary>
    public interface IComp
    {
        /// <summary>会社</summary>
        BEComp Comp { get; }
    }
}
