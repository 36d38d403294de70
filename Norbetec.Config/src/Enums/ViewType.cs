namespace Norbetec.Config.Enums
{
    /// <summary>
    /// Chart kind of a chart report. The service casts it by number to the chart control's view
    /// type, so the order must match that enum.
    /// </summary>
    public enum ViewType
    {
        Bar,
        Pie,
        Line,
        Funnel,
    }
}
