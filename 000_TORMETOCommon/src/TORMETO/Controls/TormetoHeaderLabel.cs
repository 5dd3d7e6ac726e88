using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 画面の見出しのラベル（見出しの色で塗る）
    /// </summary>
    public class TormetoHeaderLabel : TormetoLabel
    {
        public TormetoHeaderLabel()
        {
            AutoSize = false;
            AutoTextSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
            BackColor = DefaultLabelStyle.TableTitleBackColor;
            ForeColor = DefaultLabelStyle.TableTitleForeColor;
        }
    }
}
