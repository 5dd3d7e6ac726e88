namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 轮询使用的业务回调。
    /// </summary>
    /// <param name="state"></param>
    /// <param name="sleepTimeout"></param>
    /// <returns>如果业务需要继续轮询，则返回false，否则返回true。返回以后会停止轮询。</returns>
    public delegate bool PollingCallback(object state, ref int sleepTimeout);
}
