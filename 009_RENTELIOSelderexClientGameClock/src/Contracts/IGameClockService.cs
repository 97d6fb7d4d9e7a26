using RENTELIO.Selderex.Client.GameClock.Types;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;

namespace RENTELIO.Selderex.Client.GameClock.Contracts
{
    /// <summary>
    /// 游戏时钟服务。
    /// </summary>
    public interface IGameClockService
    {
        /// <summary>
        /// 初始化服务。
        /// </summary>
        /// <param name="psetup">比赛单节配置。</param>
        /// <param name="currentPeriodNo">当前所在节数, null表示调用方并不知道, 由GameClockService自己确定（并传一个Broadcast消息）。</param>
        void Initialize(Periods psetup, int? currentPeriodNo, int? Gamenumber);
        /// <summary>
        /// 重新连接到广播。
        /// </summary>
        void ReconnectToBroadCast();
        /// <summary>
        /// 开始游戏计时。
        /// </summary>
        void Start();
        /// <summary>
        /// 暂停游戏计时。
        /// </summary>
        void Stop();
        /// <summary>
        /// 剩余时间跳动milliseconds毫秒(用于Faceoff确认)。
        /// </summary>
        void Step(int milliseconds);
        /// <summary>
        /// 指定游戏时间。
        /// </summary>
        /// <param name="periodno">一连串的整型序列It can be small (ForT20, use 1 for warmup, 2 to 21 for periods 1-20, 22 for overtime).</param>
        /// <param name="timeinperiod">该节经过了多长时间。</param>
        /// <param name="isClockInit">用于判断指定游戏时间的调用是不是 基于实际或测试数据（通常要进行设定）  eCG的特殊事件流程（要自行指定）。</param>
        void Set(int periodno, int timeinperiod, bool isClockInit = false);
        /// <summary>
        /// 获取最后有效节数(不含Overtime)。
        /// </summary>
        /// <returns></returns>
        int GetLastAvailablePeriod();
        /// <summary>
        /// 获取指定节数的长度。
        /// </summary>
        /// <param name="periodno"></param>
        /// <returns></returns>
        int GetPeriodLength(int periodno);
        /// <summary>
        /// 获取当前信息。
        /// </summary>
        /// <returns></returns>
        GameClockInfo GetGameClockInfo();
        /// <summary>
        /// 获取调用路径
        /// </summary>
        /// <returns></returns>
        string GetEvalPath();
        /// <summary>
        /// 初始化Cts广播监听
        /// </summary>
        void InitializeBtnListener();
        /// <summary>
        /// 摧毁监听
        /// </summary>
        void DisposeBtnListener();
        /// <summary>
        /// Settings is read and written through the service; its contents are defined elsewhere.
        /// </summary>
        Settings Settings { get; set; }

        /// <summary>
        /// These two flags report which role this client plays, receiving face-off or game-clock
        /// data.
        /// </summary>
        bool IsFaceOffClient { get; }
        bool IsGameClient { get; }

        /// <summary>
        /// InitiateReceiver and ReceiveOther carry no documented contract; check the implementation
        /// before calling.
        /// </summary>
        void InitiateReceiver();
        void ReceiveOther();
    }
}
