/// <summary>
/// LevelDesigner.CreateBrush casts a button's number to this, so the order must stay.
/// </summary>
public enum BrushKind
{
    CantReach,
    HeiJiang,
    HeiJu,
    HeiMa,
    HeiPao,
    HeiShi,
    HeiXiang,
    HeiZu,
    HongJiang,
    HongJu,
    HongMa,
    HongPao,
    HongShi,
    HongXiang,
    HongZu,
    Eraser
}
