/// <summary>
/// The big boar: walks, turns, hurts and takes hits just like AIenemyRat1; only its object differs.
/// </summary>
public class AIenemyKabanF1 : AIenemyRat1 {
}
