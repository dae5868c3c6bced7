namespace GalriTo.ServiceHelper
{
    /// <summary>
    /// Codes of the account service as cProfile.nErrorCode carries them. Success is the service's
    /// ResultCodes.SUCESS (200); TrialExpired is the 19 that frmCleanWizard compares with.
    /// </summary>
    public enum eServerResponseCode
    {
        TrialExpired = 19,
        Success = (int)FenvoTo.APMService.ResultCodes.SUCESS
    }
}
