namespace GarteTo.Writers.Flash
{
  /// <summary>
  /// Тип точки пути
  /// </summary>
  public enum FlashPointType
  {
    /// <summary>
    /// точка перемещения
    /// </summary>
    MovePoint,

    /// <summary>
    /// линейная точка пути
    /// </summary>
    LinePoint,

    /// <summary>
    /// точка Безье
    /// </summary>
    Bezier,
  }
}
