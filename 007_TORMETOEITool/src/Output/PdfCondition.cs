/*
 * Carries PDF page settings: paper size and direction, a default for each, four margins and the
 * user name for the form. Only DefaultPaperKind checks its input; it ignores anything other than
 * A3, A4, B4 or B5 and keeps its previous value, which is A4 until changed.
 */
using System.Drawing.Printing;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>
        /// PDFの用紙サイズを取得・指定します。
        /// </summary>
        public PaperKind PaperKind { get; set; } = PaperKind.A4;

        /// <summary>
        /// Not initialised, so it starts at PaperDirection's default value until set.
        /// </summary>
        private PaperDirection m_DefaultPaperDirection;

        /// <summary>
        /// Starts at A4, matching PaperKind's initializer; PaperKind itself accepts any value.
        /// </summary>
        private PaperKind m_DefaultPaperKind = PaperKind.A4;

        /// <summary>
        /// PDFの左余白を取得・指定します。
        /// </summary>
        public float MarginLeft
        {
            // The margins accept any float without a range check.
            get;
            set;
        }

        /// <summary>
        /// PDFの右余白を取得・指定します。
        /// </summary>
        public float MarginRight
        {
            get;
            set;
        }

        /// <summary>
        /// PDFの上余白を取得・指定します。
        /// </summary>
        public float MarginTop
        {
            get;
            set;
        }

        /// <summary>
        /// PDFの下余白を取得・指定します。
        /// </summary>
        public float MarginBottom
        {
            get;
            set;
        }

        /// <summary>
        /// PDFの初期用紙サイズを取得・指定します。
        /// </summary>
        public PaperKind DefaultPaperKind
        {
            get
            {
                return m_DefaultPaperKind;
            }
            set
            {
                // For example, assigning Letter leaves the existing default in place, without an
                // error.
                if (value != PaperKind.A3 && value != PaperKind.A4 && value != PaperKind.B4 && value != PaperKind.B5)
                {
                    // 指定した値が未対応の値だった場合は指定できない
                    return;
                }
                m_DefaultPaperKind = value;
            }
        }

        /// <summary>
        /// PDFの初期用紙方向を取得・指定します。
        /// </summary>
        public PaperDirection DefaultPaperDirection
        {
            get
            {
                return m_DefaultPaperDirection;
            }
            set
            {
                // Unlike DefaultPaperKind, any direction value is accepted.
                m_DefaultPaperDirection = value;
            }
        }

        /// <summary>
        /// PDFの用紙方向を取得・指定します。
        /// </summary>
        public PaperDirection PaperDirection { get; set; }

        /// <summary>
        /// 帳票出力ユーザ名を取得・指定します。
        /// </summary>
        public string UserName { get; set; }
    }
}
