namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// セルの色です（None は指定しない）。
    /// </summary>
    public enum ColorType
    {
        None,
        White,
        LtBlue,
    }
}
