/*
 * Three message severities, numbered zero to two: success, warning and error.
 */
using System.ServiceModel;
using FenvoTo.APMService;
using GalriTo;
using GalriTo.Settings;
using GalriTo.SecBase;
using GalriTo.Utility;

namespace FenvoTo
{
    public enum TypeOfMessage
    {
        Success,Warning,Error
    }
}
