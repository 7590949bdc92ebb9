namespace GarteTo.Instrumentation.Model
{

    /// <summary>
    /// Определяет выравнивание относительно точки привязки.
    /// </summary>
    public enum Align
    {
        /// <summary>
        /// Center is numbered 0 here while AlignmentMode puts Far at 0, so the same name has
        /// different numbers in the two enums and values must never be cast from one to the other.
        /// </summary>
        Center = 0,
        Near = 1,
        Far = 2
    }

    /// <summary>
    /// Определяет выравнивание текста относительно его точки привязки.
    /// </summary>
    public enum AlignmentMode
    {
        /// <summary>
        /// Far is the default (0) for text alignment, unlike Align where the default is Center.
        /// </summary>
        Far = 0,
        Near = 1,        
        Center = 2
    }

    /// <summary>
    /// Определяет стиль рамки.
    /// </summary>
    public enum BevelStyle
    {
        None,
        Flat,
        Single,
        Double,
        Raised,
        Lowered,
        DoubleRaised,
        DoubleLowered,
        FrameRaised,
        FrameLowered
    }

    /// <summary>
    /// Определяет форму концов линии.
    /// </summary>
    public enum CapStyle
    {
        Flat,
        Rounded
    }

    /// <summary>
    /// Определяет 3D эффект закрашивания.
    /// </summary>
    public enum Effect3D
    {
        /// <summary>
        /// Raised is the default (0); the values are fixed explicitly, so reordering members does
        /// not change stored numbers.
        /// </summary>
        Raised = 0,
        Lowered = 1,
        Flat = 2
    }

    /// <summary>
    /// Определяет способ закрашивания эллиптических рамок.
    /// </summary>
    public enum EllipseBevelDrawingStyle
    {
        Sharp,
        Smooth
    }

    /// <summary>
    /// Определяет направление движения.
    /// </summary>
    public enum GuideDirection
    {
        Free,
        BottomToTop,
        TopToBottom,
        LeftToRight,
        RightToLeft
    }

    /// <summary>
    /// Says where a joint is attached on its owner; None is the default value.
    /// </summary>
    public enum JointDocking
    {
        None,
        Center,
        Left,
        Right,
        Top,
        Bottom,
        LeftBottom,
        LeftTop,
        RightBottom,
        RightTop
    }

    /// <summary>
    /// Определяет расположение подписей шкалы относительно точки привязки.
    /// </summary>
    public enum LabelPosition
    {
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Определяет стиль меток.
    /// </summary>
    public enum NotchesStyle
    {
        Raised,
        Lowered,
        Flat
    }

    /// <summary>
    /// Включает в себя возможные режимы перемещения точки.
    /// </summary>
    public enum PointMode
    {
        /// <summary>
        /// Move shifts the whole object and MovePoint shifts a single point; Rotate and RotatePoint
        /// differ in the same way.
        /// </summary>
        Move,
        MovePoint,
        SizeWE,
        SizeNS,
        SizeNWSE,
        SizeNESW,
        Rotate,
        RotatePoint
    }

    /// <summary>
    /// Определяет способ закрашивания прямоугольных рамок.
    /// </summary>
    public enum RectangleBevelDrawingStyle
    {
        Sharp,
        Smooth
    }

    /// <summary>
    /// Определяет расположение шкалы относительно заданного радиуса.
    /// </summary>
    public enum ScaleDocking
    {
        /// <summary>
        /// None is the default (0), so a newly created scale has no docking until one is set.
        /// </summary>
        None,
        Inside,
        Outside,
        /// <summary>
        /// Распределить шкалу симметрично относительно заданной точки.
        /// </summary>
        Center
    }

    /// <summary>
    /// Определяет условия наличия метки в начале или конце шкалы.
    /// </summary>
    public enum ScaleKind
    {
        /// <summary>
        /// Each member leaves off at most one end mark; only IncludeBoth keeps marks at both ends.
        /// </summary>
        ExcludeMinimum,
        ExcludeMaximum,
        /// <summary>
        /// В начале и конце шкалы есть метки.
        /// </summary>
        IncludeBoth
    }

    /// <summary>
    /// Определяет, какую(-ие) ветви шкалы будут отображены.
    /// </summary>
    public enum ShowMode
    {
        /// <summary>
        /// ShowBoth is the default (0). The member name ShowRigth is part of the public contract,
        /// and renaming it breaks callers that use the name.
        /// </summary>
        ShowBoth,
        ShowLeft,
        ShowRigth
    }

    /// <summary>
    /// Определяет тип значения.
    /// </summary>
    public enum SmartValueKind
    {
        /// <summary>
        /// Auto is the default (0) and is listed before the two kinds that are set explicitly.
        /// </summary>
        Auto,
        /// <summary>
        /// Константа. Значение задается напрямую.
        /// </summary>
        Constant,
        /// <summary>
        /// Процентное значение.
        /// </summary>
        Percent
    }

    /// <summary>
    /// Определяет сторону шкалы, на которой будут находиться дополнительные метки.
    /// </summary>
    public enum SubTicksPosition
    {
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Определяет способ поворота текста.
    /// </summary>
    public enum TextRotationMode
    {
        /// <summary>
        /// Screen is the default (0).
        /// </summary>
        Screen,
        Scale
    }
}
