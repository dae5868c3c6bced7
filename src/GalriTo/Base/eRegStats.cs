namespace GalriTo.Base
{
    /// <summary>
    /// Licence state, kept in RegDetails (binary-serialized in the registry), so the numbers
    /// must not change.
    /// </summary>
    public enum eRegStats
    {
        Trial = 0,
        Registered = 1,
        SubscriptionExpired = 2,
        SubscriptionOnGrace = 3,
        TrialExpired = 4
    }

    /// <summary>
    /// Product id sent to the activation service as a number.
    /// </summary>
    public enum ePro
    {
        IPS
    }
}
