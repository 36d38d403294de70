/*
 * KPI kinds, simple or complex; Simple is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum KpiType
    {
        Simple,
        Complex,
    }
}    
