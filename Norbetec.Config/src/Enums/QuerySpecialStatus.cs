/*
 * Special status values for queries, covering record and document states; Open is zero, so an
 * unset value reads as Open.
 */
namespace Norbetec.Config.Enums
{
    public enum QuerySpecialStatus
    {
        Open,
        ClosedWon,
        ClosedLost,
        Inactive,
        Active,
        Suspended,
        Deceased,
        OfferHasBeenViewed,
        DocumentUpdatedWhileSigning,
        IsReadyForSigning,
        HasBeenExecuted,
    }
}    
