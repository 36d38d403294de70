namespace Norbetec.Config.Enums
{
    /// <summary>
    /// SMTP is zero, so an unset provider reads as SMTP.
    /// </summary>
    public enum EmailType
    {
        SMTP,                   //smtp
        Office365,              //office365
        Google,              	//google gmail        
    }
}    
