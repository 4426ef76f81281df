/// <summary>
/// Singleton whose Init sets up the event, user-info and config controls in that order, then starts
/// resource loading.
/// </summary>
public class ControlManager : Util.Singleton<ControlManager>
{
    /// <summary>
    /// 添加初始化
    /// </summary>
    protected override void Init()
    {
        EventControl.Instance.Init();
        UserBaseInfoControl.Instance.Init();
        ConfigDataManager.Instance.Init();
        LoadResManager.Instance.LoadRes();
    }
}
