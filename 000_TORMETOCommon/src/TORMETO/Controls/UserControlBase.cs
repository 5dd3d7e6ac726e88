using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 画面部品（ユーザーコントロール）の基底
    /// </summary>
    public class UserControlBase : UserControl
    {
        public UserControlBase()
        {
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
