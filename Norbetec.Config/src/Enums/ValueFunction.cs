/*
 * Value aggregates, SummaryFunction without Min and Max; Count is zero.
 */
namespace Norbetec.Config.Enums
{
    public enum ValueFunction
    {
        Count,
        Sum,
        Average,
    }
}    
