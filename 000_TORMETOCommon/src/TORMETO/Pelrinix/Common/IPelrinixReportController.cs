using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// メイン画面から帳票のコントローラーを呼ぶための窓口です（印刷条件の型によりません）。
    /// </summary>
    public interface IPelrinixReportController
    {
        /// <summary>帳票の名前（メニューの名前）</summary>
        string Caption { get; }

        /// <summary>プログラムID</summary>
        string ProgramId { get; }

        /// <summary>システム管理情報と保存された印刷条件を読み込みます。</summary>
        bool Load();

        /// <summary>終了の前に印刷条件を保存します。</summary>
        bool Closing();

        /// <summary>印刷条件画面を開き、OK なら計算して表示します。</summary>
        void ShowConditionDialog(Form parent);

        /// <summary>起動したときの表示（すぐに計算するか、印刷条件画面を開くか）をします。</summary>
        void ShowInitialView(Form parent);

        /// <summary>出力します。</summary>
        void ShowOutputConditionDialog(Form parent, OutputMethodType type);

        /// <summary>出力項目の選択画面を開きます。</summary>
        DialogResult ShowItemSelectDialog(Form parent);

        /// <summary>選んでいる印刷条件で計算して表示します。</summary>
        void DisplayView();

        /// <summary>画面に表示しているドキュメント</summary>
        IViewDocument ViewDocument { get; }

        /// <summary>画面の列（集計項目）</summary>
        System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.KomokuItem> KomokuColumnList { get; }

        /// <summary>日付の入力の設定</summary>
        InputDateSetting InputDateSetting { get; }

        /// <summary>システム管理情報</summary>
        TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo { get; }

        /// <summary>起動情報</summary>
        ClientProcessInfo ClientInfo { get; }

        /// <summary>出力範囲項目の種類</summary>
        System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.KomokuID> OutputRangeIDList { get; }

        /// <summary>選んでいるタイトルの印刷条件（条件画面の共通の欄が読み書きします）</summary>
        TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase CurrentConditionEntity { get; }

        /// <summary>ログオン利用者にこの帳票での権限 permType があるなら true</summary>
        bool HasPermission(string permType);

        /// <summary>今の条件が、画面に表示している計算の条件と違うなら true</summary>
        bool IsConditionChanged();

        /// <summary>画面の表示を消します。</summary>
        void ClearForm();

        /// <summary>項目ごとの入力の IME</summary>
        TORMETO.Pelrinix.ClTools.KomokuItemImeMode KomokuItemImeMode { get; }
    }
}
