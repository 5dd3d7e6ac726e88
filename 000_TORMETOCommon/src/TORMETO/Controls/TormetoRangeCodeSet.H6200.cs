/*
 * Setting Shrink1Pixel sets both reference buttons at once, while reading it returns only the
 * start button's value.
 */
namespace TORMETO.Controls
{
    public partial class TormetoRangeCodeSet
    {
        /// <summary>参照ボタン（開始・終了）を１ピクセル小さく描くか</summary>
        public bool Shrink1Pixel
        {
            get { return m_FromReferButton.Shrink1Pixel; }
            set
            {
                m_FromReferButton.Shrink1Pixel = value;
                m_ToReferButton.Shrink1Pixel = value;
            }
        }
    }
}
