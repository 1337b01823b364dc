using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// 后台处理：BackGroundProManager 逐个运行等待中的下载信息（BackGroundProFactory 按类型创建）
    /// </summary>
    public interface IBackGroundPro
    {
        void Run(AGDownLoadInfo curTask);
    }
}
