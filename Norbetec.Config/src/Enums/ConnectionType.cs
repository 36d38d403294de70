/*
 * Connection modes, API or SDK; Api is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum ConnectionType
    {
        Api,
        Sdk
    }
}    
