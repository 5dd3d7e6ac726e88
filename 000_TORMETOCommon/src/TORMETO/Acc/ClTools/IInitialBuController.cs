using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 明細の部門の初期値（初期設定事業）を決めるコントローラです（<see cref="InitialBuControllerExtention.GetInitialBuId"/>）。
    /// </summary>
    /// <typeparam name="TMasters">画面のマスタ</typeparam>
    public interface IInitialBuController<TMasters> : IComp where TMasters : JournalMasters
    {
        /// <summary>画面のマスタ</summary>
        TMasters JournalMasters { get; }

        /// <summary>伝票の業務管理区分</summary>
        int MgrId { get; }

        /// <summary>画面で選んでいる初期設定事業（なければ業務管理区分のもの）</summary>
        BEInitialBu InitialBu { get; }
    }
}
