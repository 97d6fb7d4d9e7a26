namespace RENTELIO.Selderex.Client.GameClock.Impl
{
    /// <summary>
    /// 多媒体计时器EVENT回调
    /// </summary>
    internal delegate void AccurateTimerElapsedEventHandler(object sender, AccurateTimerElapsedEventArgs e);
}
