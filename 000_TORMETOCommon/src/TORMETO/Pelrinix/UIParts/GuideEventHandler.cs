namespace TORMETO.Pelrinix.UIParts
{
    /// <summary>
    /// 入力欄に入ったときに、状態バーに出す説明を渡すイベントのハンドラです。
    /// </summary>
    public delegate void GuideEventHandler(object sender, GuideEventArgs e);
}
