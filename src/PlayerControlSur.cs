/// <summary>
/// The player of a Sur level: all that PlayerControl does, talking to the level's ControlNivelSur.
/// </summary>
public class PlayerControlSur : PlayerControl
{
}
