using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されるクライアント（処理）のメインフォームの基底クラスです。
    /// 派生クラスが IClientProcess を実装し、その各メンバーを ClientProcessInfo に委ねます。
    /// </summary>
    public class ClientBase : Form
    {
    }
}
