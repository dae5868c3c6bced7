/*
 * Names four REST functions; implicit numbering makes GetActivationStatus2 zero and
 * GetActivationStatus one.
 */
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GalriTo.WebManager
{
    public enum eRESTFunctions
    {
        GetActivationStatus2,
        GetActivationStatus,
        InstallKey,
        InstallKey2      
    }
}
