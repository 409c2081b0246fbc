using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using CalneNo.Properties;
using Xunit;

namespace CalneNo.Tests
{
	public class TestsCertificatsEtInstallation : TestFormMain
	{
		private static readonly string[] m_fichiers = { FormMain.FICHIER_CPF, FormMain.FICHIER_SETUPXML, FormMain.FICHIER_CERT_PUBLIC,
		                                                FormMain.FICHIER_CERT_PRIVATE, FormMain.FICHIER_PFX, FormMain.FICHIER_CERT_ROOT };

		private static string Chemin(string strFichier)
		{
			return Path.Combine(FormMain.FICHIER_REPERTOIRE, strFichier);
		}

		private static string Gcab(string strArguments)
		{
			Process gcab = Process.Start(new ProcessStartInfo("gcab", strArguments) { UseShellExecute = false, RedirectStandardOutput = true });
			string strSortie = gcab.StandardOutput.ReadToEnd();
			gcab.WaitForExit();
			return strSortie;
		}

		[Fact]
		public void GenererCreeLesSixFichiers()
		{
			Connecter("0123456789", "motdepasse");
			Settings.Default.loginSIP = "0950123456";
			Settings.Default.passwordSIP = DPAPI.Encrypt(DPAPI.KeyType.UserKey, "mdp<sip>&", null, "My Data");
			Settings.Default.Save();
			Ouvrir();
			Controle<Button>("buttonGO").PerformClick();
			Assert.True(Attendre(() => Controle<Button>("buttonGO").Enabled));
			Assert.Equal(100, Controle<ProgressBar>("progressBar").Value);
			Assert.True(m_form.m_bFinished);
			foreach (string strFichier in m_fichiers)
				Assert.True(File.Exists(Chemin(strFichier)), strFichier);

			X509Certificate2 pfx = new X509Certificate2(File.ReadAllBytes(Chemin(FormMain.FICHIER_PFX)), "free");
			X509Certificate2 pub = new X509Certificate2(File.ReadAllBytes(Chemin(FormMain.FICHIER_CERT_PUBLIC)));
			X509Certificate2 root = new X509Certificate2(File.ReadAllBytes(Chemin(FormMain.FICHIER_CERT_ROOT)));
			Assert.True(pfx.HasPrivateKey);
			Assert.Equal(pub.Thumbprint, pfx.Thumbprint);
			Assert.Equal(root.Subject, pub.Issuer);
			Assert.Contains("CN=0950123456", pub.Subject);
			Assert.StartsWith("-----BEGIN RSA PRIVATE KEY-----", File.ReadAllText(Chemin(FormMain.FICHIER_CERT_PRIVATE)));

			Assert.Contains(FormMain.FICHIER_SETUPXML, Gcab("-t " + Chemin(FormMain.FICHIER_CPF)));
			Gcab("-x -C cab " + Chemin(FormMain.FICHIER_CPF));
			string strXml = File.ReadAllText(Path.Combine("cab", FormMain.FICHIER_SETUPXML));
			Assert.Contains("wap-provisioningdoc", strXml);
			Assert.Contains("\"0950123456\"", strXml);
			Assert.Contains("\"mdp&lt;sip&gt;&amp;\"", strXml);
		}

		[Fact]
		public void GenererSansNumeroSIPEchoue()
		{
			Connecter("0123456789", "motdepasse");
			Ouvrir();
			Controle<Button>("buttonGO").PerformClick();
			Assert.True(Attendre(() => Controle<ProgressBar>("progressBar").Value == 99));
			Assert.True(Controle<Button>("buttonGO").Enabled && Controle<Button>("buttonEffacer").Enabled);
			Assert.False(Directory.Exists(FormMain.FICHIER_REPERTOIRE));
		}

		private void CreerFichiers()
		{
			Directory.CreateDirectory(FormMain.FICHIER_REPERTOIRE);
			foreach (string strFichier in m_fichiers)
				File.WriteAllText(Chemin(strFichier), strFichier);
		}

		[Theory]
		[InlineData(0, "CertInstaller.exe")]
		[InlineData(1, "certwm5.exe")]
		public void InstallerCopieSurLeTelephone(int nVersionTel, string strInstalleur)
		{
			Connecter("0123456789", "motdepasse");
			Settings.Default.versionTel = nVersionTel;
			Settings.Default.Save();
			CreerFichiers();
			Directory.CreateDirectory(m_strPDA);
			Ouvrir();
			Assert.True(Attendre(() => Controle<Button>("buttonCopier").Enabled));
			Controle<CheckBox>("checkBoxROOT").Checked = true;
			Controle<CheckBox>("checkBoxCPF").Checked = true;
			Controle<Button>("buttonCopier").PerformClick();
			Assert.True(Attendre(() => Controle<ProgressBar>("progressBar").Value == 100));
			Assert.StartsWith("Terminé !", Controle<TextBox>("textBoxStatus").Text);
			foreach (string strFichier in new string[] { FormMain.FICHIER_PFX, FormMain.FICHIER_CERT_ROOT, FormMain.FICHIER_CPF })
				Assert.Equal(strFichier, File.ReadAllText(Path.Combine(m_strPDA, strFichier)));
			string strLog = File.ReadAllText(Path.Combine(m_strPDA, "rapistart.log"));
			Assert.Contains(strInstalleur + " ", strLog);
			Assert.Contains("wceload.exe ", strLog);
		}

		[Fact]
		public void InstallerSansTelephoneNeCopieRien()
		{
			Connecter("0123456789", "motdepasse");
			CreerFichiers();
			Ouvrir();
			typeof(FormMain).GetMethod("buttonCopier_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, new object[] { null, null });
			Assert.True(Attendre(() => Controle<ProgressBar>("progressBar").Value == 100));
			Assert.StartsWith("ERREUR ! Vérifiez que le PDA est relié", Controle<TextBox>("textBoxStatus").Text);
			Assert.False(Directory.Exists(m_strPDA));
		}

		[Fact]
		public void InstallerSansOutilDeCopieSignaleLErreur()
		{
			Connecter("0123456789", "motdepasse");
			CreerFichiers();
			Directory.CreateDirectory(m_strPDA);
			// Only rapistart.exe is on PATH: cecopy.exe cannot be started.
			string strPath = Environment.GetEnvironmentVariable("PATH");
			string strOutils = Directory.CreateDirectory("outils").FullName;
			string strStubs = Array.Find(strPath.Split(Path.PathSeparator), d => File.Exists(Path.Combine(d, "rapistart.exe")));
			Process.Start("ln", "-s " + Path.Combine(strStubs, "rapistart.exe") + " " + strOutils).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", strOutils);
			try
			{
				Ouvrir();
				Assert.True(Attendre(() => Controle<Button>("buttonCopier").Enabled));
				Controle<Button>("buttonCopier").PerformClick();
				Assert.True(Attendre(() => Controle<ProgressBar>("progressBar").Value == 100));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", strPath);
			}
			Assert.StartsWith("Erreur lors de la copie.", Controle<TextBox>("textBoxStatus").Text);
			Assert.False(File.Exists(Path.Combine(m_strPDA, "rapistart.log")));
		}

		[Fact]
		public void EffacerSupprimeLesSixFichiers()
		{
			Connecter("0123456789", "motdepasse");
			CreerFichiers();
			Ouvrir();
			Controle<Button>("buttonEffacer").PerformClick();
			foreach (string strFichier in m_fichiers)
				Assert.False(File.Exists(Chemin(strFichier)), strFichier);
		}
	}
}
