/// <summary>
/// Spawned as EnemigosIA is; the prefab's own values and its zombie attack tags make it a zombie.
/// </summary>
public class Zombie_Orange_IA : EnemigosIA
{
}
