/// <summary>
/// The seven colours, then the bomb and power balls; each value is its prefab's index in SpawnBall.balls.
/// </summary>
public enum TypeBall
{
    Red = 0,
    Green = 1,
    Blue = 2,
    Yellow = 3,
    Purple = 4,
    Cyan = 5,
    Orange = 6,
    Boom = 7,
    Power = 8
}
