/*
 * Holds the border-line settings for report output: a default name, colour, dash style and
 * thickness, plus a name, colour, style and thickness for each of the four sides. Only the four
 * side-name setters do more than store a value. Each stores its name and then rebuilds IsSpecific
 * from all four names, so the flag stays in step without callers refreshing it. The constructor
 * sets the side names to empty strings, so IsSpecific stays false until a non-empty side name is
 * assigned.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票出力用ペンを定義します。
    /// </summary>
    internal class OutputPen
    {
        #region フィールド

        /// <summary>
        /// Explicit backing fields let the name setters call SetSpecific after storing; they start
        /// as empty strings, not null.
        /// </summary>
        private string m_LeftName;
        private string m_TopName;
        private string m_RightName;
        private string m_BottomName;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="OutputPen"/>の新しいインスタンスを初期化します。
        /// </summary>
        public OutputPen()
        {
            // 既定値を設定
            this.DefaultStyle = DashStyle.Solid;
            // Only the default style and thickness get starting values here; side thicknesses keep
            // the float default of 0.
            this.DefaultThick = 1f;

            // フィールドを初期化
            this.m_LeftName = string.Empty;
            this.m_TopName = string.Empty;
            this.m_RightName = string.Empty;
            this.m_BottomName = string.Empty;
        }

        #endregion

        #region プロパティ（パブリック）

        /// <summary>
        /// いずれかの罫線に個別の名前が設定されている場合は<c>true</c>、そうでなければ<c>false</c>を返します。
        /// </summary>
        internal bool IsSpecific
        {
            // Only SetSpecific writes this, so it reflects the four side names as they stood after
            // the last side-name assignment.
            get;
            private set;
        }

        /// <summary>
        /// 文書出力用の名前を取得または設定します。
        /// </summary>
        public string DefaultName
        {
            // Unlike the side names, DefaultName has no hook, so changing it never affects
            // IsSpecific.
            get;
            set;
        }

        /// <summary>
        /// 文書出力用のペンの色を取得または設定します。
        /// </summary>
        internal Color DefaultColor
        {
            get;
            set;
        }

        /// <summary>
        /// 文書出力用の線の種類を取得または設定します。
        /// </summary>
        internal DashStyle DefaultStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 文書出力用の太さを取得または設定します。
        /// </summary>
        internal float DefaultThick
        {
            get;
            set;
        }

        /// <summary>
        /// 左罫線の名前を取得または設定します。
        /// </summary>
        public string LeftName
        {
            get { return this.m_LeftName; }
            set
            {
                this.m_LeftName = value;
                // The name is stored before the check runs, so the check sees the new value. For
                // example, setting LeftName to "" while TopName is "A" still leaves IsSpecific
                // true.
                this.SetSpecific();
            }
        }

        /// <summary>
        /// 左罫線の色を取得または設定します。
        /// </summary>
        internal Color LeftColor
        {
            // Side colours are never initialised here and start as default(Color), which is
            // Color.Empty.
            get;
            set;
        }

        /// <summary>
        /// 左罫線の線の種類を取得または設定します。
        /// </summary>
        internal DashStyle LeftStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 左罫線の太さを取得または設定します。
        /// </summary>
        internal float LeftThick
        {
            // Starts at 0 unless assigned.
            get;
            set;
        }

        /// <summary>
        /// 上罫線の名前を取得または設定します。
        /// </summary>
        public string TopName
        {
            get { return this.m_TopName; }
            set
            {
                this.m_TopName = value;
                this.SetSpecific();
            }
        }

        /// <summary>
        /// 上罫線の色を取得または設定します。
        /// </summary>
        internal Color TopColor
        {
            get;
            set;
        }

        /// <summary>
        /// 上罫線の線の種類を取得または設定します。
        /// </summary>
        internal DashStyle TopStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 上罫線の太さを取得または設定します。
        /// </summary>
        internal float TopThick
        {
            get;
            set;
        }

        /// <summary>
        /// 右罫線の名前を取得または設定します。
        /// </summary>
        public string RightName
        {
            get { return this.m_RightName; }
            set
            {
                this.m_RightName = value;
                this.SetSpecific();
            }
        }

        /// <summary>
        /// 右罫線の色を取得または設定します。
        /// </summary>
        internal Color RightColor
        {
            get;
            set;
        }

        /// <summary>
        /// 右罫線の線の種類を取得または設定します。
        /// </summary>
        internal DashStyle RightStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 右罫線の太さを取得または設定します。
        /// </summary>
        internal float RightThick
        {
            get;
            set;
        }

        /// <summary>
        /// 下罫線の名前を取得または設定します。
        /// </summary>
        public string BottomName
        {
            get { return this.m_BottomName; }
            set
            {
                this.m_BottomName = value;
                // Clearing the last non-empty side name to null or "" here turns IsSpecific back
                // to false.
                this.SetSpecific();
            }
        }

        /// <summary>
        /// 下罫線の色を取得または設定します。
        /// </summary>
        internal Color BottomColor
        {
            get;
            set;
        }

        /// <summary>
        /// 下罫線の線の種類を取得または設定します。
        /// </summary>
        internal DashStyle BottomStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 下罫線の太さを取得または設定します。
        /// </summary>
        internal float BottomThick
        {
            get;
            set;
        }

        #endregion

        #region メソッド（プライベート）

        /// <summary>
        /// Rebuilds the flag from all four names rather than toggling it, so the order of name
        /// assignments doesn't matter.
        /// </summary>
        private void SetSpecific()
        {
            // Null and empty count alike as unset, while a whitespace-only name counts as set,
            // because IsNullOrEmpty does not trim.
            if (!string.IsNullOrEmpty(this.LeftName) || !string.IsNullOrEmpty(this.TopName) ||
                !string.IsNullOrEmpty(this.RightName) || !string.IsNullOrEmpty(this.BottomName))
            {
                this.IsSpecific = true;
            }
            else
            {
                this.IsSpecific = false;
            }
        }
        #endregion
    }
}
