/*
 * Drives certificate generation, installation of the chosen files onto a connected device, and
 * editing of SIP call settings on a web account. Button handlers lock the relevant controls and
 * construct ThreadRecup, ThreadInstall or ThreadGetSIPParams with this form. The public delegate
 * fields, bound in the constructor to the progress and SIP update methods, are the entry points
 * for reporting back. A one-second timer polls the device over RAPI and re-enables install
 * controls only while neither m_bIsGettingCerts nor m_bInstalling is set. Account credentials live
 * in application settings encrypted with DPAPI, and the SIP form posts them to the account site in
 * two requests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;
using System.Security.Cryptography;
using CalneNo.Properties;
using System.Runtime.InteropServices;
using System.Management;


namespace CalneNo
{
	/// <summary>
	/// Description of FormMain.
	/// </summary>
	public partial class FormMain : Form
	{
		/// <summary>
		/// The message ID, and the command value sent with it, that together switch the embedded
		/// folder view to its report layout. SHELLVIEW_CLASS is the window class that EnumChildren
		/// searches for.
		/// </summary>
		const int WM_COMMAND = 0x111;
		const int SHVIEW_REPORT = 28716;
		const string SHELLVIEW_CLASS = "SHELLDLL_DefView";
		
		/// <summary>
		/// An empty string means no name has been read yet, so the next timer tick with a device
		/// present connects and queries the device registry.
		/// </summary>
		public static string m_cstrDeviceName = "";
		public static bool isRAPIOpen = false;
		public static string BRAVIDOR_USER_AGENT = "CalneNo V1.13";
		/// <summary>
		/// Relative folder, resolved against the current directory, that holds the generated files;
		/// buttonEffacer_Click deletes each named file inside it.
		/// </summary>
		public static string FICHIER_REPERTOIRE = "Certificats";
		public static string FICHIER_CPF = "free_config.cpf";
		public static string FICHIER_SETUPXML = "_setup.xml";
		public static string FICHIER_CERT_PUBLIC = "public.cer";
		public static string FICHIER_CERT_PRIVATE = "private.cer";
		public static string FICHIER_PFX = "free_perso.pfx";
		public static string FICHIER_CERT_ROOT = "free_root.cer";
		public static int m_nNombreActivLeft = 0;
		/// <summary>
		/// Single shared RAPI instance; the timer connects it only briefly to read the device name.
		/// </summary>
		public static RAPI Rapi = new RAPI();
		
		/// <summary>
		/// Delegate types whose signatures match the methods assigned to the delegate fields below.
		/// </summary>
		public delegate void DelegateASConnect();
		public delegate void DelegateASDisconnect();
		public delegate void DelegateSetDatesValidite(string str);
		public delegate void DelegateSetParamsSIP(string strtel, bool bActive, int coderedir);
		public delegate void DelegateSetProgInstall(string strLigne,int nCode);
		public delegate void DelegateSetProgression(string strLigne,int nCode);
		
		/// <summary>
		/// True from the Installer click until setProgInstall receives 100; while set, the timer
		/// leaves the install controls disabled.
		/// </summary>
		public bool    m_bInstalling = false;
		/// <summary>
		/// Set by any change to a SIP control; cleared after server values are applied or after a
		/// successful save.
		/// </summary>
		public bool    m_bParamSIPModified = false;
		/// <summary>
		/// Reference to the most recent SIP parameter fetcher; replaced each time the Options
		/// dialog is confirmed.
		/// </summary>
		private ThreadGetSIPParams       m_threadGetSIPParams = null;

		
		/// <summary>
		/// Set by buttonGO_Click and cleared by EffectuerSetProgression at code 99 or higher; it
		/// blocks the timer from re-enabling install controls.
		/// </summary>
		public bool    m_bIsGettingCerts = false;
		
		public DelegateASConnect      delegASConnect=null;
		public DelegateASDisconnect   delegASDisconnect=null;
		public DelegateSetParamsSIP   delegSetParamsSIP=null;
		public DelegateSetDatesValidite delegSetValidite=null;
		public DelegateSetProgression  delegSetProgression=null;
		public DelegateSetProgInstall  delegSetProgInstall=null;
		
		/// <summary>
		/// Win32 imports used to find the shell view window inside webBrowser1 and send it the
		/// report-layout command.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true)]
		static extern int EnumChildWindows(IntPtr hWndParent, EnumChildProc lpEnumFunc, IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);
		
      /// <summary>
      /// Set only when EffectuerSetProgression receives code 100.
      /// </summary>
      public bool m_bFinished = false; 
		
		/// <summary>
		/// Handle found by EnumChildren; reset to zero before each search so a stale handle is not
		/// reused.
		/// </summary>
		private IntPtr m_ShellView = IntPtr.Zero;

		/// <summary>
		/// Indicator images loaded in FormMain_Load and swapped by the timer to show whether a
		/// device is present.
		/// </summary>
		Bitmap bmpASOn, bmpASOff;
		
		
		
		// METHODES 
		

		 public FormMain()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			// One-time settings reset: when v2 is false, all settings return to defaults, then v2
			// is set and saved, so later starts skip this block.
			if (Properties.Settings.Default.v2 == false)
			{
				Properties.Settings.Default.Reset();
				Properties.Settings.Default.v2 = true;
				Properties.Settings.Default.Save();
			}
			
			// Callbacks are bound here, before FormMain_Load constructs ThreadGetSIPParams, so
			// they are ready when it reports back.
			delegSetProgression = EffectuerSetProgression;
			delegSetValidite = setDatesValidite;
			delegSetProgInstall = setProgInstall;
			delegSetParamsSIP = ExecuterSetParamsSIP;
			
			SendMessage(m_ShellView, WM_COMMAND, (IntPtr)SHVIEW_REPORT, IntPtr.Zero);
		}
		
		/// <summary>
		/// Runs on the UI thread through delegSetParamsSIP; setting the controls fires their change
		/// handlers, so the modified flag is cleared and buttonValiderSIP hidden last to undo that.
		/// </summary>
		public void ExecuterSetParamsSIP(string strtel, bool bActive, int coderedir)
		{
			
			// Reload discards unsaved in-memory values first, so Save writes only the new loginSIP
			// over the stored settings.
			Settings.Default.Reload();
			Settings.Default.loginSIP = strtel;
			Settings.Default.Save();

			Console.WriteLine("");
			labelTelSIP.Text = strtel;
			// Code 1 selects the SIP radio button and any other code selects the other one; for
			// example, 2 checks radioButtonSIPVersFreebox. buttonValiderSIP_Click maps these back
			// to mode "1" or "2".
			radioButtonSIPVersSIP.Checked = (coderedir == 1);
			radioButtonSIPVersFreebox.Checked = !radioButtonSIPVersSIP.Checked;
			checkBoxSIPActive.Checked = bActive;

			labelTelSIP.Enabled = true;
			radioButtonSIPVersFreebox.Enabled = true;
			radioButtonSIPVersSIP.Enabled = true;
			checkBoxSIPActive.Enabled = true;
			textBoxPasswordSIP.Enabled = true;
			buttonValiderSIP.Visible = false;
			m_bParamSIPModified = false;
			
		}
		
		public void setDatesValidite(string str)
		{
		}
		
		
		public void setProgInstall(string strLigne,int nCode)
		{
			// ProgressBar keeps its default 0 to 100 range, so nCode must stay within it or the
			// assignment throws.
			progressBar.Value = nCode;
			textBoxStatus.Text = strLigne;
			// Only exactly 100 ends an installation. GO is unlocked here, while the install
			// controls come back on the next timer tick when a device is present.
			if (nCode == 100)
			{
				buttonGO.Enabled = true;
				m_bInstalling = false;
			}
			
		}
		
		
			
		public void EffectuerSetProgression(string strLigne,int nCode)
		{
			// Codes 99 and 100 both end generation and unlock the buttons, and 100 also sets
			// m_bFinished. For example, 50 only moves the bar and the text, while 99 restores the
			// GO caption.
			progressBar.Value = nCode;
			textBoxStatus.Text = strLigne;
			if (nCode >= 99)
			{
				m_bIsGettingCerts = false;
				buttonGO.Text = "Générer les certificats";
				buttonEffacer.Enabled = true;
				buttonGO.Enabled = true;
			}
			if (nCode == 100)
			{
				m_bFinished = true;
			}
			if (nCode == 99)
			{
				buttonGO.Text = "Générer les certificats";
			}
			
		}
		

		
		
		#region Méthodes utilitaires

		
		
		/// <summary>
		/// Index to checkbox: 0 gives checkBoxPerso, 1 gives checkBoxCPF, 2 gives checkBoxROOT; any
		/// other index gives false.
		/// </summary>
		public bool GetInstallerVers(int n)
		{
			if (n == 0)
				return checkBoxPerso.Checked;
			if (n == 1)
				return checkBoxCPF.Checked;
			if (n == 2)
				return checkBoxROOT.Checked;
			return false;
		}
		
		/// <summary>
		/// Every control that could start another operation is locked before ThreadRecup starts.
		/// EffectuerSetProgression at 99 or above restores GO and Effacer, and the timer restores
		/// the install controls.
		/// </summary>
		private void buttonGO_Click(object sender, EventArgs e)
		{
			m_bIsGettingCerts = true;
			buttonCopier.Enabled = false;
			buttonGO.Enabled = false;
			buttonEffacer.Enabled = false;
			checkBoxCPF.Enabled = false;
			checkBoxPerso.Enabled = false;
			checkBoxROOT.Enabled = false;
			buttonGO.Text = "En cours..";
			new ThreadRecup(this);
		}

		/// <summary>
		/// Decrypts the stored login with DPAPI. Any exception yields an empty string, which
		/// FormMain_Load treats as no login configured.
		/// </summary>
		public String GetNumero()
		{
			
			String strResultat = "";
			try
			{
				string strUserOrMachine;
				string strEncrypted = Properties.Settings.Default.login;
				strResultat = DPAPI.Decrypt(strEncrypted, null, out strUserOrMachine);
			}
			catch (Exception)
			{
			}
			return strResultat;
		}

		/// <summary>
		/// loginSIP is stored as plain text, unlike the other credentials, so no decryption is done
		/// here.
		/// </summary>
		public String GetNumeroSIP()
		{
			
			String strResultat = "";
			try
			{
				strResultat = Settings.Default.loginSIP;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace);
			}
			return strResultat;
		}
		
		/// <summary>
		/// Same DPAPI pattern as GetNumero. buttonValiderSIP_Click resends this stored value when
		/// the password box is left empty.
		/// </summary>
		public String GetPasswordSIP()
		{
			
			String strResultat = "";
			try
			{
				string strUserOrMachine;
				string strEncrypted = Properties.Settings.Default.passwordSIP;
				strResultat = DPAPI.Decrypt(strEncrypted, null, out strUserOrMachine);
			}
			catch (Exception)
			{
			}
			return strResultat;
		}


		/// <summary>
		/// Decrypts the account password used in the first login POST; any failure returns an empty
		/// string.
		/// </summary>
		public String GetPassword()
		{
			
			String strResultat = "";
			try
			{
				string strUserOrMachine;
				string strEncrypted = Properties.Settings.Default.password;
				strResultat = DPAPI.Decrypt(strEncrypted, null, out strUserOrMachine);
			}
			catch (Exception)
			{
			}
			return strResultat;
		}
		
		void buttonQuitter_Click(object sender, EventArgs e)
		{
			
			Close();
			
		}
		
		
		void textBoxStatus_TextChanged(object sender, EventArgs e)
		{
			
		}
		

		#endregion
		
		private delegate int EnumChildProc(IntPtr hwnd, IntPtr lParam);

		/// <summary>
		/// Runs after every navigation. The handle is cleared, child windows are searched, and the
		/// command is sent only if the shell view was found.
		/// </summary>
		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			// Locate the underlying container
			m_ShellView = IntPtr.Zero;
			EnumChildWindows(webBrowser1.Handle, new EnumChildProc(EnumChildren), IntPtr.Zero);
			
			if (m_ShellView != IntPtr.Zero)
			{
				SendMessage(m_ShellView, WM_COMMAND, (IntPtr)SHVIEW_REPORT, IntPtr.Zero);
			}
		}
		
		/// <summary>
		/// EnumChildWindows callback: returning 1 continues the walk and 0 stops it. The buffer
		/// holds the class name length plus the terminating null, and both the returned length and
		/// the text must match.
		/// </summary>
		private int EnumChildren(IntPtr hwnd, IntPtr lParam)
		{
			// Checks whether a child window is a Shell DocObject View
			int ret = 1; // Continue enumeration
			System.Text.StringBuilder classname = new System.Text.StringBuilder(SHELLVIEW_CLASS.Length + 1);

			int nRet = GetClassName(hwnd, classname, classname.Capacity);
			if (nRet == SHELLVIEW_CLASS.Length && classname.ToString(0, nRet) == SHELLVIEW_CLASS)
			{
				m_ShellView = hwnd;
				ret = 0; // Shell DocObject View found, halt enumeration
			}
			return ret;
		}
		
		/// <summary>
		/// Calcule l'empreinte MD5 d'une chaîne de caractères
		/// </summary>
		/// <param name="Chaine">Donnée à chiffrer</param>
		/// <returns>MD5 en HxD</returns> 
		public static string EncrypterMD5(string Chaine)
		{
			// Null or empty input returns an empty string without hashing. Each of the 16 hash
			// bytes becomes two uppercase hex digits, giving 32 characters; for example, byte 0x0A
			// becomes "0A".
			if (!string.IsNullOrEmpty(Chaine))
			{
				//Création d'un objet ASCIIEncoding
				ASCIIEncoding Code = new ASCIIEncoding();
				MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
				
				byte[] bytArray = Code.GetBytes(Chaine);
				byte[] result = md5.ComputeHash(bytArray);

				string resultMD5 = "";

				for (int i = 0; i < result.Length; i++)
				{
					resultMD5 += string.Format("{0:X2}", result[i]);
				}
				return resultMD5;
			}
			else
				return "";
		}

		#region Fonction encryption

		/// <summary>
		/// Lowercase two-digit hex: byte 10 formats as "a" and is padded to "0a".
		/// </summary>
		private static string Bin2Hex(byte[] bin)
		{
			StringBuilder sb = new StringBuilder(bin.Length * 2);
			
			// convertit chaque octet en hex sur deux caractères
			foreach (byte b in bin)
				sb.Append(b.ToString("x").PadLeft(2, '0'));
				
			return sb.ToString();
		}
		
		/// <summary>
		/// Inverse of Bin2Hex, taking each character pair with the high nibble first; "0aFF" gives
		/// {0x0A, 0xFF}. A null argument or an odd length throws.
		/// </summary>
		private static byte[] hex2bin(string hexdata)
		{
			if (hexdata == null)
				throw new ArgumentNullException("hexdata");

			if (hexdata.Length % 2 != 0)
				throw new ArgumentException("hexdata should have even length");

			byte[] bindata = new byte[hexdata.Length / 2];
			for (int i = 0; i < hexdata.Length; i += 2)
				bindata[i / 2] = (byte)(HexValue(hexdata[i]) * 16 + HexValue(hexdata[i + 1]));

			return bindata;
		}
		/// <summary>
		/// Accepts both letter cases; any other character throws ArgumentException.
		/// </summary>
		private static int HexValue(char c)
		{
			if (c >= '0' && c <= '9')
				return c - '0';
			if (c >= 'a' && c <= 'f')
				return c - 'a' + 10;
			if (c >= 'A' && c <= 'F')
				return c - 'A' + 10;
			throw new ArgumentException("Not a hexadecimal digit.");
		}
		#endregion
		
		/// <summary>
		/// Shows the certificate folder, keeps the install controls off until the timer sees a
		/// device, and starts polling. The SIP controls stay locked until ExecuterSetParamsSIP
		/// unlocks them with server values.
		/// </summary>
		void FormMain_Load(object sender, EventArgs e)
		{
			webBrowser1.Navigate(Environment.CurrentDirectory + @"\Certificats");
			buttonCopier.Enabled = false;
			checkBoxPerso.Enabled = false;
			checkBoxROOT.Enabled = false;
			checkBoxCPF.Enabled = false;
			
			
			
			bmpASOn = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CalneNo.Resources.active_on.gif"));
			bmpASOff = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CalneNo.Resources.active_off.gif"));

			timerAS.Start();
			
			textBoxPasswordSIP.Text = "";
			labelTelSIP.Text = GetNumeroSIP();
			labelTelSIP.Enabled = false;
			radioButtonSIPVersFreebox.Enabled = false;
			radioButtonSIPVersSIP.Enabled = false;
			checkBoxSIPActive.Enabled = false;
			textBoxPasswordSIP.Enabled = false;
			buttonValiderSIP.Visible = false;
			

			// With no decryptable login, the modal Options dialog runs first, so the SIP fetch
			// below starts only after it closes, whatever its result.
			String strLogin = GetNumero();
			if (strLogin == "")
			{
				// Aucun login présent en configuration : on dempare les options
				FormOptions dlgOptions = new FormOptions(this);
				dlgOptions.ShowDialog(); 
			}

			
			m_threadGetSIPParams = new ThreadGetSIPParams(this);
			
		}
		
		
		/// <summary>
		/// m_bInstalling is set before anything else so a timer tick cannot re-enable controls
		/// mid-install; setProgInstall at 100 ends the install.
		/// </summary>
		void buttonCopier_Click(object sender, EventArgs e)
		{

			m_bInstalling = true;
			buttonGO.Enabled = false;
			buttonCopier.Enabled = false;
			checkBoxPerso.Enabled = false;
			checkBoxROOT.Enabled = false;
			checkBoxCPF.Enabled = false;
			progressBar.Value = 0;
			new ThreadInstall(this);
			
		}
		
		/// <summary>
		/// Paths are relative to the current directory. File.Delete ignores files that are already
		/// gone but throws if the folder itself is missing.
		/// </summary>
		void buttonEffacer_Click(object sender, EventArgs e)
		{
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_CPF));
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_SETUPXML));
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_CERT_PUBLIC));
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_CERT_PRIVATE));
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_PFX));
			File.Delete(Path.Combine(FICHIER_REPERTOIRE, FICHIER_CERT_ROOT));
			
		}
		
		/// <summary>
		/// Runs every 1000 ms. When the cached name is empty, the name is read from the device
		/// registry; a failure is logged and the name stays empty, so the next tick retries.
		/// </summary>
		void timerAS_Tick(object sender, EventArgs e)
		{
			if (Rapi.DevicePresent)
			{
				if (m_cstrDeviceName == "")
				{
					Rapi.Connect();
					try
					{
						m_cstrDeviceName = (String)OpenNETCF.Desktop.Communication.CERegistry.LocalMachine.OpenSubKey("Ident").GetValue("Name");
						labelDeviceName.Text = m_cstrDeviceName;
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex);
					}
					Rapi.Disconnect();
				}
				pictureBoxAS.Image = bmpASOn;
				if (!m_bIsGettingCerts && !m_bInstalling)
				{
					buttonCopier.Enabled = true;
					checkBoxPerso.Enabled = true;
					checkBoxROOT.Enabled = true;
					checkBoxCPF.Enabled = true;
				}
			}
			else
			{
				// Clearing the cache on disconnect makes a reconnected device get its name read
				// again.
				m_cstrDeviceName = "";
				labelDeviceName.Text = m_cstrDeviceName;
				pictureBoxAS.Image = bmpASOff;
				buttonCopier.Enabled = false;
				checkBoxPerso.Enabled = false;
				checkBoxROOT.Enabled = false;
				checkBoxCPF.Enabled = false;
			}
		}
		
		/// <summary>
		/// Posts the account login form, takes the id query from the redirect, then posts the SIP
		/// password, mode and state to the validation page. An empty password box means the stored
		/// SIP password is resent.
		/// </summary>
		void buttonValiderSIP_Click(object sender, EventArgs e)
		{
			
			String strNewpassword = "";
			if (textBoxPasswordSIP.Text == "")
				strNewpassword = GetPasswordSIP();
			else
				strNewpassword = textBoxPasswordSIP.Text;
			
			string strState = ((checkBoxSIPActive.Checked == true) ? "1" : "0");
			string strMode  = ((radioButtonSIPVersSIP.Checked == true) ? "1" : "2");
			
			this.Cursor = Cursors.WaitCursor;
			Application.UseWaitCursor=true;

			
			// Aller sur https://subscribes.free.fr/login/login.pl, fournir login et password, s'authentifier et aller sur https://adsls.free.fr/adminsip_valid.pl
			string URIPremierAuth = Settings.Default.urlSubscribes + "/login/login.pl";
			string strLocation = "";
			
			try
			{
				HttpWebRequest WReqPremierAuth = (HttpWebRequest)WebRequest.Create(URIPremierAuth);

				// Construit le POST pour s'authentifier
				WReqPremierAuth.Method = "POST";
				WReqPremierAuth.UserAgent = BRAVIDOR_USER_AGENT;
				WReqPremierAuth.Accept = "";
				// Redirects are not followed so the Location header of the login response can be
				// read directly.
				WReqPremierAuth.AllowAutoRedirect = false;
				String     strChaineAuth = "login="+Uri.EscapeDataString(GetNumero())+"&pass="+Uri.EscapeDataString(GetPassword())+"&ok=login";
				ASCIIEncoding EncodingAuth = new ASCIIEncoding();
				byte[]     bytesAuth = EncodingAuth.GetBytes(strChaineAuth);
				WReqPremierAuth.ContentLength = bytesAuth.Length;
				WReqPremierAuth.ContentType = "application/x-www-form-urlencoded";
				Stream     newStreamAuth = WReqPremierAuth.GetRequestStream();
				newStreamAuth.Write(bytesAuth, 0, bytesAuth.Length);
				newStreamAuth.Close();

				// Envoi de la requête et recupère la réponse
				HttpWebResponse WRespPremierAuth = (HttpWebResponse)WReqPremierAuth.GetResponse();

				
				strLocation =  WRespPremierAuth.Headers.Get("Location");
				
				StreamReader SR = new StreamReader(WRespPremierAuth.GetResponseStream());
				SR.ReadToEnd();
				SR.Close();
				// The tail of Location from "?id=" onward is appended; for example, "x?id=abc"
				// adds "?id=abc". A missing Location, or one without "?id=", throws here and the
				// catch shows the message.
				string urluniqueid = Settings.Default.urlAdsls + "/adminsip_valid.pl"+strLocation.Substring(strLocation.IndexOf("?id="),strLocation.Length-strLocation.IndexOf("?id="));
				
				WReqPremierAuth = (HttpWebRequest)WebRequest.Create(urluniqueid);
				WReqPremierAuth.Method = "POST";
				WReqPremierAuth.UserAgent = BRAVIDOR_USER_AGENT;
				WReqPremierAuth.Accept = "";
				WReqPremierAuth.AllowAutoRedirect = false;
				strChaineAuth = "pwd="+Uri.EscapeDataString(strNewpassword)+"&mode="+strMode+"&state="+strState+"&ok=Enregistrer";
				EncodingAuth = new ASCIIEncoding();
				bytesAuth = EncodingAuth.GetBytes(strChaineAuth);
				WReqPremierAuth.ContentLength = bytesAuth.Length;
				WReqPremierAuth.ContentType = "application/x-www-form-urlencoded";
				newStreamAuth = WReqPremierAuth.GetRequestStream();
				newStreamAuth.Write(bytesAuth, 0, bytesAuth.Length);
				newStreamAuth.Close();

				// Envoi de la requête et recupère la réponse
				WRespPremierAuth = (HttpWebResponse)WReqPremierAuth.GetResponse();

				
				// Ouvre une ressource de lecture en encodage MS-DOS
				Stream SSR = WRespPremierAuth.GetResponseStream();
				// The result page is decoded as code page 850, and the success marker below is
				// matched in that decoding.
				StreamReader SRR = new StreamReader(SSR, Encoding.GetEncoding(850));
				String strResult = SRR.ReadToEnd();
				SRR.Close();
				SSR.Close();
				WRespPremierAuth.Close();
				
				
				
				
				
				// The server error text runs from "Erreur :" to the next "</div>"; some tags are
				// removed and "<br>" becomes a line break before it is shown.
				if (strResult.Contains("Erreur :"))
				{
					int nPosDeb = strResult.IndexOf("Erreur :");
					int nPosFin = strResult.IndexOf("</div>",nPosDeb+1);
					String strExtrait = strResult.Substring(nPosDeb, nPosFin-nPosDeb);
					strExtrait = strExtrait.Replace("</font>","");
					strExtrait = strExtrait.Replace("</p>","");
					strExtrait = strExtrait.Replace("<br>","\r\n");
					MessageBox.Show(strExtrait,"Erreur validation paramètres SIP !",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				if (strResult.Contains("DonnÚes validÚes."))
				{
					textBoxPasswordSIP.Text = "";
					buttonValiderSIP.Visible = false;
					m_bParamSIPModified = false;
					// On success, the new password is encrypted with the DPAPI user key, so only
					// the same Windows user can decrypt it in GetPasswordSIP.
					string strPwdSIPEncrypted = DPAPI.Encrypt(DPAPI.KeyType.UserKey, strNewpassword, null, "My Data");
					//Sauvegarde les informations SIP (password)
					Properties.Settings.Default.passwordSIP = strPwdSIPEncrypted;
					Properties.Settings.Default.Save();
				}
				else
				{
					MessageBox.Show("Erreur inconnue !","Erreur !",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// Reached after success, server errors and caught exceptions alike, so the wait cursor
			// is always cleared.
			this.Cursor = Cursors.Default;
			Application.UseWaitCursor=false;
		}
		
		void radioButtonSIPVersFreebox_CheckedChanged(object sender, EventArgs e)
		{
			ParamSIPChanged();
		}
		
		void radioButtonSIPVersSIP_CheckedChanged(object sender, EventArgs e)
		{
			ParamSIPChanged();
		}
		
		void checkBoxSIPActive_CheckedChanged(object sender, EventArgs e)
		{
			ParamSIPChanged();
		}

		
		/// <summary>
		/// Every SIP control change handler funnels here to reveal the validate button.
		/// </summary>
		public void ParamSIPChanged()
		{
			m_bParamSIPModified = true;
			buttonValiderSIP.Visible = true;
		}
		
		
		
		void textBoxPasswordSIP_TextChanged(object sender, EventArgs e)
		{
			ParamSIPChanged();
			
		}
		
		/// <summary>
		/// Confirming Options relocks the SIP controls and starts a new fetch so they are refilled
		/// using the new credentials.
		/// </summary>
		void buttonOptions_Click(object sender, EventArgs e)
		{
			FormOptions dlgOptions = new FormOptions(this);
			if (dlgOptions.ShowDialog() == DialogResult.OK)
			{
				labelTelSIP.Enabled = false;
				radioButtonSIPVersFreebox.Enabled = false;
				radioButtonSIPVersSIP.Enabled = false;
				checkBoxSIPActive.Enabled = false;
				textBoxPasswordSIP.Enabled = false;
				buttonValiderSIP.Visible = false;

				m_threadGetSIPParams = new ThreadGetSIPParams(this);
			}
		}
		
		
		void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The stop flag is static, so it applies to every ThreadGetSIPParams instance at once.
			ThreadGetSIPParams.m_bStopRequested = true;
		}
		
		void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			
		}
		void label2_Click(object sender, EventArgs e)
		{
			
			
		}
		
	}
}
