/*
 * Throws unless a file, or a process's main module, carries an Authenticode signing certificate
 * whose chain builds and whose subject contains the SignedBy text; success returns silently.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace ATFRevitBroker
{
    internal static class SignatureValidator
    {
        private const string SignedBy = "Autodesk";

        public static void Check(Process process)
        {
            if (process == null)
                throw new ArgumentNullException(nameof(process));
            Check(process.MainModule.FileName);
        }

        public static void Check(string fileName)
        {
            if (String.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullException(nameof(fileName));
            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);

            bool valid = false;
            try
            {
                // Any error while reading the signature or building the chain, such as an unsigned
                // file, is rethrown as VerificationException with the original as its inner
                // exception.
                var cert3 = X509Certificate.CreateFromSignedFile(fileName);
                using (var cert2 = new X509Certificate2(cert3))
                using (var chain = new X509Chain())
                {
                    // The chain build ignores certificates that are expired or not yet valid, as
                    // well as an unknown root revocation status, so those alone do not fail the
                    // check.
                    chain.ChainPolicy.VerificationFlags |= X509VerificationFlags.IgnoreNotTimeValid | X509VerificationFlags.IgnoreRootRevocationUnknown;
                    if (chain.Build(cert2))
                    {
                        var subject = cert2.SubjectName.Name;
                        valid = subject.IndexOf(SignedBy, StringComparison.OrdinalIgnoreCase) >= 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new VerificationException(fileName, ex);
            }

            if (!valid)
                throw new VerificationException(fileName);
        }
    }
}
