/// <summary>
/// Six effect values starting at no, which is 0, through ironBrick at 5.
/// </summary>
public enum LevelPropEffect
{
    no,
    rocket,
    fly,
    clock,
    addBall,
    ironBrick
}
