// Stand-in for Obvoto.BaseClasses.Signature.SignatureCheck (maker's framework library, not
// served): every caller only creates one and never reads it.
namespace Obvoto.BaseClasses.Signature
{
    public class SignatureCheck
    {
    }
}
