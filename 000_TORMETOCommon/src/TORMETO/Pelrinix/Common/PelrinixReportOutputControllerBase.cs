using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面を持たない帳票（条件指示画面から直接出力する帳票）のコントローラーの基本クラスです。
    /// 印刷条件の読み込みと保存、出力は <see cref="PelrinixReportControllerBase{T}"/> のものを使います。
    /// </summary>
    /// <typeparam name="T">印刷条件の型</typeparam>
    public abstract class PelrinixReportOutputControllerBase<T> : PelrinixReportControllerBase<T>, IPelrinixOutputConditionController
        where T : BEPelrinixConditionBase, new()
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メイン画面（条件指示画面）</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixReportOutputControllerBase(Form mainForm, IContainer container)
            : base(mainForm, container)
        {
        }

        /// <summary>照会画面がないので、起動しても計算はせず、条件指示画面で指示を待ちます。</summary>
        public override void ShowInitialView(Form parent)
        {
        }
    }
}
