using System.Security.Cryptography.X509Certificates;

namespace AssinaturaDocumentos
{
    /// <summary>
    /// Finds the smart card's certificates, which the card's middleware puts into the user's
    /// personal ("My") certificate store. Only certificates with a private key count: the signing
    /// certificate has the non-repudiation key usage, the card's other certificate has the digital
    /// signature key usage without it.
    /// </summary>
    public class CardManager
    {
        public X509Certificate2 getECCECertificate()
        {
            return FindCertificate(true);
        }

        public X509Certificate2 getCitizenCardCertificate()
        {
            return FindCertificate(false);
        }

        private static X509Certificate2 FindCertificate(bool signing)
        {
            X509KeyUsageFlags required = signing ? X509KeyUsageFlags.NonRepudiation : X509KeyUsageFlags.DigitalSignature;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    X509Extension extension = certificate.Extensions["2.5.29.15"];
                    X509KeyUsageFlags usage = extension == null ? X509KeyUsageFlags.None : new X509KeyUsageExtension(extension, extension.Critical).KeyUsages;
                    if (certificate.HasPrivateKey && (usage & required) != 0
                        && ((usage & X509KeyUsageFlags.NonRepudiation) != 0) == signing)
                    {
                        return certificate;
                    }
                }
                return null;
            }
            finally
            {
                store.Close();
            }
        }
    }
}
