namespace TORMETO.EITool
{
    /// <summary>
    /// 数量の単位（UN/ECE 勧告20）です。
    /// </summary>
    [NotSupported]
    public enum Unit
    {
        /// <summary>未入力</summary>
        NotInput = 0,
        NotSupported,
        /// <summary>個</summary>
        [EnumTextElement("H87")]
        Piece,
    }
}
