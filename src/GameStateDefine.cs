public class GameStateDefine
{
    /// <summary>
    /// Compared with MainGameView.m_gameMod.
    /// </summary>
    public class GameMod
    {
        public const int Mission = GameModel.missGame;
    }
}
