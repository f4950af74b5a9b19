/// <summary>
/// Spawned as Pandillero_Green_IA is; the prefab's own values and its zombie attack tags make it a zombie.
/// </summary>
public class Zombie_Green_IA : Pandillero_Green_IA
{
}
