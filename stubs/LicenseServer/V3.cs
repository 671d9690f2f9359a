// Stand-in for the licence server's SOAP proxy (Fence.drarovia.ls). The licence server can't be had,
// so this stand-in ALWAYS refuses: every call returns a non-zero Code with empty out values, and it
// makes no network call. Written from Fence's caller (GateClient.GetExpirationDate).

namespace Fence.drarovia.ls
{
    /// <summary>
    /// The outcome of a licence server call: Code 0 means success.
    /// </summary>
    public class CallResult
    {
        /// <summary>
        /// The code every call of this stand-in returns: the licence server is not available.
        /// </summary>
        public const int Unavailable = 1;

        public int Code { get; set; }
    }

    public class License
    {
        public int Id { get; set; }

        /// <summary>
        /// True for the default (trial) licence.
        /// </summary>
        public bool Default { get; set; }
    }

    public class LicenseStatus
    {
        public int Id { get; set; }
    }

    public class V3
    {
        public CallResult GetLicenseByInstallationID(string installationId, out License license)
        {
            license = null;
            return new CallResult { Code = CallResult.Unavailable };
        }

        public CallResult CheckLicense(int licenseId, out LicenseStatus status, out int? days, out bool per)
        {
            status = null;
            days = null;
            per = false;
            return new CallResult { Code = CallResult.Unavailable };
        }
    }
}
