using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixOutputControllerBase
    {
        /// <summary>コンストラクタ</summary>
        protected PelrinixOutputControllerBase()
        {
        }

        /// <summary>
        /// コンストラクタ（残高表などの出力コントローラー）。出力の画面を持つメイン画面と、一緒に破棄されるコンテナを受け取ります。
        /// </summary>
        /// <param name="form">メイン画面</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixOutputControllerBase(TORMETO.ClientTemplates.OutputClients.IOutputMainForm form, IContainer container)
        {
            this.OutputMainForm = form;
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>出力の画面を持つメイン画面</summary>
        protected TORMETO.ClientTemplates.OutputClients.IOutputMainForm OutputMainForm { get; private set; }

        /// <summary>印刷条件の画面（呼び出し元が条件を渡す帳票では null）</summary>
        protected virtual TormetoConditionDialog ConditionDialog
        {
            get { return null; }
        }

        /// <summary>Excel に出力します。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void ExportExcel(Form parent)
        {
            this.ExecuteOutput(parent, TORMETO.BaseFramework.OutputMethodType.Excel);
        }

        /// <summary>テキスト ファイルを作ります。</summary>
        /// <param name="owner">親の画面</param>
        public virtual void CreateTextFile(Form owner)
        {
            this.ExecuteOutput(owner, TORMETO.BaseFramework.OutputMethodType.TextFile);
        }
    }
}
