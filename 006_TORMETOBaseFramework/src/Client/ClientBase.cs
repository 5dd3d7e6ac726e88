using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されるクライアント（処理）のメインフォームの基底クラスです。
    /// 派生クラスが IClientProcess を実装し、その各メンバーを ClientProcessInfo に委ねます。
    /// </summary>
    public class ClientBase : Form
    {
        /// <summary>Load が終わった（OnLoad の後）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IsLoaded = true;
        }
    }
}
