/// <summary>
/// Values shared across scenes. A mode field left at 0 is a local game.
/// </summary>
public class GlobalVars
{
    public enum modosDeJuego
    {
        multiplayer = 1
    }
}
