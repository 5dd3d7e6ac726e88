using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>照会を中止したときの状態表示</summary>
        public const string USER_CANCEL = "中止されました";

        /// <summary>照会を終えたときの状態表示</summary>
        public const string COMPLETE = "終了しました";

        /// <summary>
        /// コンストラクタ（出力画面として渡されたメイン画面）
        /// </summary>
        /// <param name="mainForm">メイン画面（フォーム）</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixReportControllerBase(IOutputMainForm mainForm, IContainer container)
            : this((Form)mainForm, container)
        {
        }
    }
}
