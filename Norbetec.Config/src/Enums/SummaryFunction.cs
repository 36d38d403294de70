/*
 * Aggregate functions for summaries; Count is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum SummaryFunction
    {
        Count,
        Sum,
        Average,
        Min,
        Max,
    }
}    
