namespace TORMETO.OutputTools
{
    /// <summary>
    /// 画像項目の大きさの合わせ方です。
    /// </summary>
    public enum ImageSizeMode
    {
        Normal,
    }
}
