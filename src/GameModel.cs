/// <summary>
/// Game modes, as MainGameView.m_gameMod holds them.
/// </summary>
public class GameModel
{
    public const int missGame = 1;     //闯关
    public const int rollEnd = 2;      //无尽
    public const int timeEnd = 3;      //时间
}
