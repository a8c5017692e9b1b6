/// <summary>
/// The boar: walks, turns, hurts and takes hits just like AIenemyRat1; only its object differs.
/// </summary>
public class AIenemyKaban : AIenemyRat1 {
}
