using System.IO;
using System.Security.Cryptography;

namespace Galralio.Core.Common.Cryptography
{
    /// <summary>
    /// Reads key material the server hands out.
    /// </summary>
    public static class Formatter
    {
        /// <summary>
        /// Reads an RSA public key in X.509 SubjectPublicKeyInfo (DER) form.
        /// </summary>
        public static RSAParameters ReadX509SubjectPublicKeyInfoFormat(Stream stream)
        {
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            using var rsa = RSA.Create();
            rsa.ImportSubjectPublicKeyInfo(buffer.ToArray(), out _);
            return rsa.ExportParameters(false);
        }
    }
}
