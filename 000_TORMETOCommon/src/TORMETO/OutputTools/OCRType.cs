namespace TORMETO.OutputTools
{
    /// <summary>
    /// OCR文字の種類です。
    /// </summary>
    public enum OCRType
    {
        /// <summary>OCR文字でない（空白）</summary>
        Space,
    }
}
