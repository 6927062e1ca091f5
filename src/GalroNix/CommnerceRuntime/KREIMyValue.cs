/*
 * Declares a check that reports, for one audit event, whether that event must be signed.
 */
namespace GalroNix.CommnerceRuntime
{
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    public interface KREIMyValue
    {
        bool IsSigningRequired(AuditEvent auditEvent);
    }
}
