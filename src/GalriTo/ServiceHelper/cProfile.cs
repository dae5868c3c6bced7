/*
 * Serializable user profile record that also carries the error flag, error code, error message and
 * service method code describing the outcome of a service call.
 */
using System;
using System.Web;

namespace GalriTo.ServiceHelper
{
    [Serializable]
    public class cProfile
    {
        public int nUserId { get; set; }

        public string sFirstName { get; set; }

        public string sLastName { get; set; }

        public string sUserName{ get; set; }

        public string sEmail { get; set; }

        public string sPasword { get; set; }

        public string sPaswordHint { get; set; }

        public bool bIsException { get; set; }

        public int nErrorCode { get; set; }

        public string sErrorMessage { get; set; }

        public int nServiceMethodeCode { get; set; }
    }
}
