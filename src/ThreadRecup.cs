using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace CalneNo
{
    /// <summary>
    /// Génère dans FormMain.FICHIER_REPERTOIRE les certificats et la configuration du téléphone
    /// que ThreadInstall installe ensuite.
    /// </summary>
    class ThreadRecup
    {
        public Thread m_thread;

        /// <summary>
        /// The field is static, so it is shared by every instance. A new ThreadRecup replaces the
        /// form that any running loop reports to.
        /// </summary>
        public static FormMain m_form;

        /// <summary>
        /// One generator serves key pairs, serial numbers and the PFX save on every thread.
        /// </summary>
        private static SecureRandom m_random = new SecureRandom();

        public ThreadRecup(FormMain form)
        {
            ThreadRecup.m_form = form;
            // The thread is not a background thread, so the process stays alive until loop
            // returns.
            m_thread = new Thread(new ThreadStart(loop));
            m_thread.Start();
        }

        /// <summary>
        /// Progress moves 10, 40, 70, 85, then 100 once the six files exist; 99 on any failure.
        /// </summary>
        public static void loop()
        {
            string strNumeroSIP = m_form.GetNumeroSIP();
            // With no SIP number, the method stops before any file or directory is touched.
            if (strNumeroSIP == "")
            {
                SetProgression("Lisez d'abord les paramètres SIP (login et mot de passe Free dans Options)", 99);
                return;
            }
            try
            {
                // This does nothing if the directory exists. Files from an earlier run are
                // overwritten.
                Directory.CreateDirectory(FormMain.FICHIER_REPERTOIRE);

                SetProgression("Création du certificat ROOT", 10);
                AsymmetricCipherKeyPair keyRoot = GenererCles();
                X509Name nameRoot = new X509Name("CN=Freephonie SIP ROOT");
                // The root certificate is self-signed: the issuer equals the subject, it is signed
                // by its own private key, and it is marked as a CA.
                X509Certificate certRoot = GenererCertificat(nameRoot, nameRoot, keyRoot.Public, keyRoot.Private, true);
                File.WriteAllBytes(Chemin(FormMain.FICHIER_CERT_ROOT), certRoot.GetEncoded());

                SetProgression("Création du certificat personnel", 40);
                AsymmetricCipherKeyPair keyPerso = GenererCles();
                // This certificate is signed by the root private key with the root as issuer, so
                // it chains to certRoot. It is not a CA.
                X509Certificate certPerso = GenererCertificat(nameRoot, new X509Name("CN=" + strNumeroSIP), keyPerso.Public, keyRoot.Private, false);
                File.WriteAllBytes(Chemin(FormMain.FICHIER_CERT_PUBLIC), certPerso.GetEncoded());
                using (StreamWriter sw = new StreamWriter(Chemin(FormMain.FICHIER_CERT_PRIVATE)))
                {
                    new PemWriter(sw).WriteObject(keyPerso.Private);
                }
                Pkcs12Store store = new Pkcs12StoreBuilder().Build();
                // The entry alias is the SIP number, and the chain is ordered leaf first, then
                // root.
                store.SetKeyEntry(strNumeroSIP, new AsymmetricKeyEntry(keyPerso.Private),
                                  new X509CertificateEntry[] { new X509CertificateEntry(certPerso), new X509CertificateEntry(certRoot) });
                using (FileStream fs = File.Create(Chemin(FormMain.FICHIER_PFX)))
                {
                    // Whatever imports this PFX must use this same password.
                    store.Save(fs, "free".ToCharArray(), m_random);
                }

                SetProgression("Création de la configuration du téléphone", 70);
                new XDocument(
                    new XElement("wap-provisioningdoc",
                        new XElement("characteristic", new XAttribute("type", "VoIP"),
                            Parametre("Server", "freephonie.net"),
                            Parametre("UserName", strNumeroSIP),
                            Parametre("Password", m_form.GetPasswordSIP())))).Save(Chemin(FormMain.FICHIER_SETUPXML));

                SetProgression("Compression de la configuration", 85);
                Process processus = new Process();
                processus.StartInfo.CreateNoWindow = true;
                processus.StartInfo.FileName = "makecab.exe";
                processus.StartInfo.WorkingDirectory = ".";
                // The makecab exit code is never read. The existence check below is what detects a
                // failed compression.
                processus.StartInfo.Arguments = Chemin(FormMain.FICHIER_SETUPXML) + " " + Chemin(FormMain.FICHIER_CPF);
                processus.StartInfo.UseShellExecute = false;
                processus.Start();
                processus.WaitForExit();
                processus.Dispose();

                foreach (string strFichier in new string[] { FormMain.FICHIER_CERT_ROOT, FormMain.FICHIER_CERT_PUBLIC, FormMain.FICHIER_CERT_PRIVATE,
                                                             FormMain.FICHIER_PFX, FormMain.FICHIER_SETUPXML, FormMain.FICHIER_CPF })
                {
                    if (!File.Exists(Chemin(strFichier)))
                        throw new Exception("Fichier " + strFichier + " non créé");
                }
            }
            catch (Exception e)
            {
                // Files written before the failure are left in place.
                SetProgression("Erreur lors de la génération : " + e.Message, 99);
                return;
            }
            SetProgression("Certificats générés", 100);
        }

        private static string Chemin(string strFichier)
        {
            return Path.Combine(FormMain.FICHIER_REPERTOIRE, strFichier);
        }

        private static AsymmetricCipherKeyPair GenererCles()
        {
            RsaKeyPairGenerator generateur = new RsaKeyPairGenerator();
            generateur.Init(new KeyGenerationParameters(m_random, 2048));
            return generateur.GenerateKeyPair();
        }

        private static X509Certificate GenererCertificat(X509Name emetteur, X509Name sujet, AsymmetricKeyParameter clePublique, AsymmetricKeyParameter cleSignature, bool bCA)
        {
            X509V3CertificateGenerator generateur = new X509V3CertificateGenerator();
            // The serial is a random 64-bit probable prime, so it is always positive.
            generateur.SetSerialNumber(BigInteger.ProbablePrime(64, m_random));
            generateur.SetIssuerDN(emetteur);
            generateur.SetSubjectDN(sujet);
            // Backdating by one day lets a device whose clock runs up to a day slow still accept
            // the certificate.
            generateur.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generateur.SetNotAfter(DateTime.UtcNow.AddYears(10));
            generateur.SetPublicKey(clePublique);
            // The extension is marked critical, so a verifier that does not understand it must
            // reject the certificate.
            generateur.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(bCA));
            return generateur.Generate(new Asn1SignatureFactory("SHA256WITHRSA", cleSignature));
        }

        private static XElement Parametre(string strNom, string strValeur)
        {
            return new XElement("parm", new XAttribute("name", strNom), new XAttribute("value", strValeur));
        }

        public static void SetProgression(string s, int n)
        {
            // Invoke runs the delegate on the form's thread and blocks until it returns.
            m_form.Invoke(m_form.delegSetProgression, s, n);
        }
    }
}
