/*
 * Describes a layout rectangle that keeps its position and size as text, either as a plain number
 * or as a fraction of the available extent such as "1/4". It also holds a border line style for
 * each side and a docking request for each axis. GetCellRect converts the four strings through
 * Parse against the maximum width or height. DockH and DockV then override the position and, for
 * Fill, the size. Convert goes the other way, turning a number into the same decimal or
 * reduced-fraction text, with GetGCM doing the reduction.
 */
using System;
using System.Drawing;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// デザイン用の矩形
    /// </summary>
    public class DesignRectangle
    {
        /// <summary>
        /// 水平方向のドッキング要求
        /// </summary>
        private DockingStyle m_DockH;
        /// <summary>
        /// 垂直方向のドッキング要求
        /// </summary>
        private DockingStyle m_DockV;
        /// <summary>
        /// Coordinates default to "0", so a new rectangle parses to zero position and size unless
        /// docking changes it.
        /// </summary>
        private string m_Left = "0";
        private string m_Top = "0";
        private string m_Width = "0";
        private string m_Height = "0";
        private LineStyle m_BorderLeft;
        private LineStyle m_BorderTop;
        private LineStyle m_BorderRight;
        private LineStyle m_BorderBottom;

        /// <summary>
        /// 水平方向のドッキング要求
        /// </summary>
        public DockingStyle DockH { get { return m_DockH; } set { m_DockH = value; } }
        /// <summary>
        /// 垂直方向のドッキング要求
        /// </summary>
        public DockingStyle DockV { get { return m_DockV; } set { m_DockV = value; } }

        // 実際の座標を以下に含む
        public string Left { get { return m_Left; } set { m_Left = value; } }
        public string Top { get { return m_Top; } set { m_Top = value; } }
        public string Width { get { return m_Width; } set { m_Width = value; } }
        public string Height { get { return m_Height; } set { m_Height = value; } }

        public LineStyle BorderLeft { get { return m_BorderLeft; } set { m_BorderLeft = value; } }
        public LineStyle BorderTop { get { return m_BorderTop; } set { m_BorderTop = value; } }
        public LineStyle BorderRight { get { return m_BorderRight; } set { m_BorderRight = value; } }
        public LineStyle BorderBottom { get { return m_BorderBottom; } set { m_BorderBottom = value; } }

        /// <summary>
        /// 実際の座標を取得する
        /// </summary>
        /// <param name="maxWidth">最大幅</param>
        /// <param name="maxHeight">最大高さ</param>
        /// <param name="scaleHorizonal">横方向の比率</param>
        /// <param name="scaleVertical">縦方向の比率</param>
        /// <returns>実際の座標・サイズ</returns>
        public RectangleF GetCellRect(float maxWidth, float maxHeight, float scaleHorizonal, float scaleVertical)
        {
            // Horizontal values use maxWidth and scaleHorizonal, and vertical values use maxHeight
            // and scaleVertical. For example, with maxWidth 200, a Width of "1/4" gives w = 50,
            // and a decimal Width of "30" with scale 2 gives 60.
            float x = Parse(maxWidth, Left, scaleHorizonal);
            float y = Parse(maxHeight, Top, scaleVertical);
            float w = Parse(maxWidth, Width, scaleHorizonal);
            float h = Parse(maxHeight, Height, scaleVertical);

            // ドッキングの調整
            // 横方向
            switch (DockH)
            {
                // Any DockH value not listed here keeps the parsed x and w. With maxWidth 200 and
                // w 50, Far gives x = 150 and Center gives x = 75; Fill ignores the parsed width
                // entirely.
                case DockingStyle.Near:
                    // 左端にくっつける
                    x = 0;
                    break;
                case DockingStyle.Far:
                    // 右端にくっつける
                    x = maxWidth - w;
                    break;
                case DockingStyle.Fill:
                    // 横いっぱいまで拡げる
                    x = 0;
                    w = maxWidth;
                    break;
                case DockingStyle.Center:
                    // 真ん中にくっつける
                    x = (maxWidth - w) / 2;
                    break;
            }

            // 縦方向
            switch (DockV)
            {
                // The same rules apply vertically: any other DockV keeps the parsed y and h, and
                // Fill replaces h with maxHeight.
                case DockingStyle.Near:
                    // 上端にくっつける
                    y = 0;
                    break;
                case DockingStyle.Far:
                    // 下端にくっつける
                    y = maxHeight - h;
                    break;
                case DockingStyle.Fill:
                    // 縦いっぱいまで拡げる
                    y = 0;
                    h = maxHeight;
                    break;
                case DockingStyle.Center:
                    // 真ん中にくっつける
                    y = (maxHeight - h) / 2;
                    break;
            }

            return new RectangleF(x, y, w, h);
        }

        /// <summary>
        /// 設計上の座標・サイズを設計用紙全体に対する比率へ変換
        /// </summary>
        /// <param name="maxValue">最大値</param>
        /// <param name="text">文字列</param>
        /// <param name="scale">尺度用の割合</param>
        /// <returns>補正後の値</returns>
        public static float Parse(float maxValue, string text, float scale)
        {
            // Only the decimal path multiplies by scale. A fraction is taken of maxValue and
            // truncated toward zero, with no scale applied, so "1/3" of 200 gives 66. float.Parse
            // reads the numbers with the current culture's format.
            float resultValue = 0.0f;

            // 少数による指定か、分数による指定かを判定
            if (text.IndexOf('/') == -1)
            {
                // 少数による指定
                resultValue = float.Parse(text);
                resultValue *= scale;
            }
            else
            {
                // 分数による指定
                string[] fractions = text.Split('/');
                // Exactly one '/' is accepted; "1/2/3" splits into three parts and is rejected.
                if (fractions.Length != 2)
                {
                    throw new Exception("デザインファイルに数値化できない座標を含んでいます。");
                }
                float numerator = float.Parse(fractions[0]);
                float denominator = float.Parse(fractions[1]);

                // 分母のチェック
                if (denominator == 0)
                {
                    // The same message is used for a zero denominator as for a malformed fraction,
                    // so both errors look alike to the caller.
                    throw new Exception("デザインファイルに数値化できない座標を含んでいます。");
                }

                resultValue = (int)(maxValue * numerator / denominator);
            }
            return resultValue;
        }

        /// <summary>
        /// 直接値から少数か分数の表記法に変換
        /// </summary>
        /// <param name="maxValue">最大値</param>
        /// <param name="value">値</param>
        /// <param name="fraction">分数(false:少数,true:分数)</param>
        /// <returns>変換後の文字列</returns>
        public static string Convert(float maxValue, float value, bool fraction)
        {
            string result = string.Empty;
            if ((!fraction))
            {
                // With fraction set to false, the value is written with float.ToString and
                // maxValue is ignored.
                result = value.ToString();
            }
            else
            {
                // 値を約分する
                int gcm = GetGCM((int)value, (int)maxValue);

                // 負の公約数の補正
                if (gcm < 0)
                    gcm = 1;

                // Both values are truncated to int before reducing. For value 70 and maxValue 210
                // the GCD is 70, giving "1/3", and a value of 0 gives "0/1". For -70 and 210,
                // GetGCM returns -70; the check above turns that into 1, so the text stays
                // unreduced as "-70/210".
                int numerator = (int)value / gcm;
                int denominator = (int)maxValue / gcm;

                result = numerator.ToString();
                result += ("/");
                result += denominator.ToString();
            }
            return result;
        }

        /// <summary>
        /// 最大公約数を取得のプライベートメソッド
        /// </summary>
        /// <param name="value1">値1</param>
        /// <param name="value2">値2</param>
        /// <returns>value1とvalue2の最大公約数</returns>
        private static int GetGCM(int value1, int value2)
        {
            // ユークリッドの互除法による最大公約数の計算
            int a = value1;
            int b = value2;

            // Euclid's loop leaves the GCD in a. Because C#'s remainder takes the sign of the
            // dividend, the result can be negative when an input is negative.
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }

            return a;
        }

        /// <summary>
        /// 実行時の一時変数作成用Cloneメソッド
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public object Clone()
        {
            // The returned object comes from MemberwiseClone, a shallow copy holding the same
            // coordinate strings, docking values and border values as the original.
            DesignRectangle rect = new DesignRectangle();
            // 表面的コピー
            return MemberwiseClone();
        }
    }
}
