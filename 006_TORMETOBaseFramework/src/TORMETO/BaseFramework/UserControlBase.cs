/*
 * A base UserControl that scales its layout with the font through AutoScaleMode.Font.
 */
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務アプリケーションの UserControl 部品の基本クラスです。
    /// </summary>
    public class UserControlBase : UserControl
    {
        public UserControlBase()
        {
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
