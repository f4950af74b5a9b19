using UnityEngine;

/// <summary>
/// The Sur level, the last step of each story: ControlNivelSur in a street level's scene, its waves
/// drawn from blocks of three of the fifteen enemy kinds and, as a Restaurant, one after another;
/// its own score labels; a player with PlayerControlSur.
/// </summary>
public static class SurLevel
{
    public static ControlNivelSur Build(int character)
    {
        GameObject level = Scenes.Make("Level", null, "LevelController");
        ControlNivelSur nivel = level.AddComponent<ControlNivelSur>();
        nivel.Restaurant = true;
        StreetLevel.Fill(nivel, character, 2, false, true);
        StreetLevel.LevelHud<GetCurrentScoreSur, GetLevelScoreSur>(nivel, "HIT", "ComboCount");
        return nivel;
    }
}
