namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    // Values of the series custom properties that CustomPropertiesExtender reads and writes. Each
    // member name is the text the chart expects in the series' CustomProperties string.

    /// <summary>
    /// Values of DrawSideBySide.
    /// </summary>
    public enum ExtendedEnable
    {
        Auto,
        True,
        False
    }

    /// <summary>
    /// Values of EmptyPointValue.
    /// </summary>
    public enum EmptyPointValueTypes
    {
        Average,
        Zero
    }

    /// <summary>
    /// Values of BarLabelStyle.
    /// </summary>
    public enum HorizontalPosition
    {
        Outside,
        Left,
        Right,
        Center
    }

    /// <summary>
    /// Values of DrawingStyle for bar and column series.
    /// </summary>
    public enum BarDrawingStyle
    {
        Default,
        Cylinder,
        Emboss,
        LightToDark,
        Wedge
    }

    /// <summary>
    /// Values of LabelValueType for stock and candlestick series.
    /// </summary>
    public enum StockValueTypes
    {
        High,
        Low,
        Open,
        Close
    }

    /// <summary>
    /// Values of OpenCloseStyle.
    /// </summary>
    public enum StockMarkStyle
    {
        Line,
        Triangle,
        Candlestick
    }

    /// <summary>
    /// Values of ShowOpenClose.
    /// </summary>
    public enum OpenClose
    {
        Both,
        Open,
        Close
    }

    /// <summary>
    /// Values of PieDrawingStyle.
    /// </summary>
    public enum PieDrawingStyle
    {
        Default,
        SoftEdge,
        Concave
    }

    /// <summary>
    /// Values of PieLabelStyle.
    /// </summary>
    public enum PieLabelStyle
    {
        Inside,
        Outside,
        Disabled
    }

    /// <summary>
    /// Values of LabelStyle, the position of point labels.
    /// </summary>
    public enum LabelStyle
    {
        Auto,
        Top,
        Bottom,
        Right,
        Left,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// Values of AreaDrawingStyle for polar and radar series.
    /// </summary>
    public enum AreaDrawingStyle
    {
        Circle,
        Polygon
    }

    /// <summary>
    /// Values of CircularLabelsStyle.
    /// </summary>
    public enum CircularLabelsStyle
    {
        Auto,
        Horizontal,
        Circular,
        Radial
    }

    /// <summary>
    /// Values of PolarDrawingStyle.
    /// </summary>
    public enum PolarDrawingStyle
    {
        Line,
        Marker
    }

    /// <summary>
    /// Values of RadarDrawingStyle.
    /// </summary>
    public enum RadarDrawingStyle
    {
        Area,
        Line,
        Marker
    }

    /// <summary>
    /// Values of ErrorBarStyle.
    /// </summary>
    public enum ErrorBarStyle
    {
        Both,
        UpperError,
        LowerError
    }

    /// <summary>
    /// Values of ErrorBarCenterMarkerStyle: no marker, a line, or one of the marker shapes.
    /// </summary>
    public enum ErrorBarCenterMarkerStyle
    {
        None,
        Line,
        Square,
        Circle,
        Diamond,
        Triangle,
        Cross,
        Star4,
        Star5,
        Star6,
        Star10
    }

    /// <summary>
    /// Values of FunnelLabelStyle and PyramidLabelStyle.
    /// </summary>
    public enum FigureLabelStyle
    {
        Inside,
        Outside,
        OutsideInColumn,
        Disabled
    }

    /// <summary>
    /// Values of Funnel3DDrawingStyle and Pyramid3DDrawingStyle.
    /// </summary>
    public enum Figure3DDrawingStyle
    {
        CircularBase,
        SquareBase
    }

    /// <summary>
    /// Values of FunnelStyle.
    /// </summary>
    public enum FunnelStyle
    {
        YIsHeight,
        YIsWidth
    }

    /// <summary>
    /// Values of FunnelInsideLabelAlignment and PyramidInsideLabelAlignment.
    /// </summary>
    public enum FigureInsideLabelAlignment
    {
        Center,
        Top,
        Bottom
    }

    /// <summary>
    /// Values of FunnelOutsideLabelPlacement and PyramidOutsideLabelPlacement.
    /// </summary>
    public enum FigureOutsideLabelPlacement
    {
        Right,
        Left
    }

    /// <summary>
    /// Values of PyramidValueType.
    /// </summary>
    public enum PyramidValueType
    {
        Linear,
        Surface
    }
}
