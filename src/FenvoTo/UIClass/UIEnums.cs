namespace FenvoTo.UIClass
{
    /// <summary>
    /// Discount offered by a notifier; the value is the percentage.
    /// </summary>
    public enum eDiscount
    {
        None = 0,
        Dis_25 = 25,
        Dis_50 = 50,
        Dis_75 = 75
    }

    /// <summary>
    /// Where a buy-now link was opened from; sent as the link's content parameter.
    /// </summary>
    public enum eUtmContentType
    {
        None,
        Default,
        Free_from_HELP_Menu
    }

    /// <summary>
    /// How the user left a nag or notifier. None is the zero value: a result never set.
    /// </summary>
    public enum eNotifierDlgResult
    {
        None,
        Continue,
        Cancel,
        Close,
        BuyNow,
        AlreadyPurchased
    }
}
