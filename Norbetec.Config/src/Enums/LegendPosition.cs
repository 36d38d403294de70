/*
 * Legend placement on four sides; Right is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum LegendPosition
    {
        Right,
        Left,
        Top,
        Bottom,
    }
}    
