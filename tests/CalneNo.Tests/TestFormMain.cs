using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalneNo;
using CalneNo.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalneNo.Tests
{
	/// <summary>
	/// Each test runs in a new working folder (where Certificats is made), with RAPI_DEVICE naming
	/// a phone folder that is not there yet, the program's settings reset and the Free website's
	/// settings pointed at FreeStub on PORT.
	/// </summary>
	public abstract class TestFormMain : IDisposable
	{
		protected const int PORT = 18089;
		protected readonly string m_strPDA;
		protected FormMain m_form;

		protected TestFormMain()
		{
			string strDossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(strDossier);
			Environment.CurrentDirectory = strDossier;
			m_strPDA = Path.Combine(strDossier, "MonPDA");
			Environment.SetEnvironmentVariable("RAPI_DEVICE", m_strPDA);
			FormMain.m_cstrDeviceName = "";
			ThreadGetSIPParams.m_bStopRequested = false;
			// Under the test runner Mono reads no configuration file for these application settings,
			// so their defaults are what points them.
			Settings.Default.Properties["urlSubscribes"].DefaultValue = "http://127.0.0.1:" + PORT;
			Settings.Default.Properties["urlAdsls"].DefaultValue = "http://127.0.0.1:" + PORT;
			Settings.Default.Reset();
			Settings.Default.v2 = true;
			Settings.Default.Save();
		}

		public virtual void Dispose()
		{
			if (m_form != null)
			{
				m_form.Close();
				// Lets a waiting SIP fetch see the stop before the next test resets it.
				Attendre(() => false, 300);
			}
		}

		protected static void Connecter(string strLogin, string strPassword)
		{
			Settings.Default.login = DPAPI.Encrypt(DPAPI.KeyType.UserKey, strLogin, null, "My Data");
			Settings.Default.password = DPAPI.Encrypt(DPAPI.KeyType.UserKey, strPassword, null, "My Data");
			Settings.Default.Save();
		}

		protected void Ouvrir()
		{
			m_form = new FormMain();
			m_form.Show();
		}

		protected T Controle<T>(string strNom)
		{
			return Champ<T>(m_form, strNom);
		}

		protected static T Champ<T>(object objet, string strNom)
		{
			return (T)objet.GetType().GetField(strNom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objet);
		}

		/// <summary>
		/// Runs this thread's messages until the condition holds; false when it times out.
		/// </summary>
		protected static bool Attendre(Func<bool> condition, int nMillisecondes = 60000)
		{
			Stopwatch chrono = Stopwatch.StartNew();
			while (!condition())
			{
				if (chrono.ElapsedMilliseconds > nMillisecondes)
					return false;
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		/// <summary>
		/// Once a modal window that fits opens on this thread, runs the action on it.
		/// </summary>
		protected static void QuandOuvert(Func<Form, bool> cible, Action<Form> action)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.Visible && cible(form))
					{
						timer.Dispose();
						action(form);
						return;
					}
				}
			};
			timer.Start();
		}

		protected static void FermerMessage()
		{
			QuandOuvert(f => !(f is FormOptions), f => f.Close());
		}
	}
}
