// Stand-in for the Free subscriber website (the login page and the SIP line pages), which cannot
// be reached here. It serves one account, given on the command line, on 127.0.0.1 and keeps that
// account's SIP state: active or not, routing mode (1 = SIP, 2 = Freebox) and SIP password.
// Usage: FreeStub.exe PORT LOGIN PASSWORD SIPNUMBER
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace FreeStub
{
	public class FreeSite
	{
		public bool m_bActif = false;
		public int m_nMode = 2;
		public string m_strPasswordSIP = "";

		private readonly string m_strLogin, m_strPassword, m_strNumero;
		private readonly Dictionary<string, string> m_sessions = new Dictionary<string, string>();
		private readonly HttpListener m_listener = new HttpListener();
		private static readonly Encoding m_encodage = Encoding.GetEncoding("ISO-8859-1");

		public FreeSite(string strLogin, string strPassword, string strNumero)
		{
			m_strLogin = strLogin;
			m_strPassword = strPassword;
			m_strNumero = strNumero;
		}

		public static void Main(string[] args)
		{
			new FreeSite(args[1], args[2], args[3]).Start(int.Parse(args[0]));
			Console.WriteLine("FreeStub : http://127.0.0.1:" + args[0] + "/ pour le compte " + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start(int nPort)
		{
			m_listener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
			m_listener.Start();
			Thread thread = new Thread(Ecouter);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_listener.Close();
		}

		private void Ecouter()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Repondre(context.Request, context.Response);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		private void Repondre(HttpListenerRequest request, HttpListenerResponse response)
		{
			Dictionary<string, string> champs = LireFormulaire(request);
			string strPage = request.Url.AbsolutePath;
			if (strPage == "/login/login.pl" && request.HttpMethod == "POST")
			{
				response.StatusCode = 302;
				if (Champ(champs, "login") == m_strLogin && Champ(champs, "pass") == m_strPassword)
				{
					string strId, strIdt = Guid.NewGuid().ToString("N");
					lock (m_sessions)
					{
						strId = (m_sessions.Count + 1).ToString();
						m_sessions[strId] = strIdt;
					}
					response.RedirectLocation = "/services.pl?id=" + strId + "&idt=" + strIdt;
				}
				else
					response.RedirectLocation = "/login/login.pl?error=1";
				return;
			}
			if (!SessionValide(request))
			{
				response.StatusCode = 403;
				return;
			}
			if (strPage == "/adminsip.pl" && request.HttpMethod == "GET")
			{
				Ecrire(response, "<dl><dt>Numéro SIP</dt><dd><span class=\"value red\">" + m_strNumero + "</span></dd></dl>\n"
				       + "<div class=\"switch\"><span class=\"" + (m_bActif ? "on" : "off") + "\">oui</span><span>non</span></div>\n"
				       + "<input type=\"Radio\" value=\"1\" name=\"mode\"" + (m_nMode == 1 ? " checked" : "") + ">Sur le réseau SIP</span>\n"
				       + "<input type=\"Radio\" value=\"2\" name=\"mode\"" + (m_nMode == 2 ? " checked" : "") + ">Sur la Freebox</span>\n");
			}
			else if (strPage == "/adminsip_valid.pl" && request.HttpMethod == "POST")
			{
				string strPwd = Champ(champs, "pwd");
				if (strPwd.Length < 8)
				{
					Ecrire(response, "<div class=\"erreur\">Erreur : le mot de passe doit comporter au moins 8 caractères.</div>");
					return;
				}
				m_strPasswordSIP = strPwd;
				m_nMode = int.Parse(Champ(champs, "mode"));
				m_bActif = Champ(champs, "state") == "1";
				Ecrire(response, "<div class=\"ok\">Données validées.</div>");
			}
			else
				response.StatusCode = 404;
		}

		private bool SessionValide(HttpListenerRequest request)
		{
			string strIdt;
			lock (m_sessions)
			{
				return m_sessions.TryGetValue(request.QueryString["id"] ?? "", out strIdt) && strIdt == request.QueryString["idt"];
			}
		}

		private static Dictionary<string, string> LireFormulaire(HttpListenerRequest request)
		{
			Dictionary<string, string> champs = new Dictionary<string, string>();
			if (!request.HasEntityBody)
				return champs;
			string strCorps;
			using (StreamReader sr = new StreamReader(request.InputStream, Encoding.ASCII))
			{
				strCorps = sr.ReadToEnd();
			}
			foreach (string strPaire in strCorps.Split('&'))
			{
				string[] nomValeur = strPaire.Split(new char[] { '=' }, 2);
				if (nomValeur.Length == 2)
					champs[nomValeur[0]] = Uri.UnescapeDataString(nomValeur[1].Replace('+', ' '));
			}
			return champs;
		}

		private static string Champ(Dictionary<string, string> champs, string strNom)
		{
			string strValeur;
			return champs.TryGetValue(strNom, out strValeur) ? strValeur : "";
		}

		private static void Ecrire(HttpListenerResponse response, string strCorps)
		{
			byte[] octets = m_encodage.GetBytes("<html><head><meta charset=\"iso-8859-1\"></head><body>\n" + strCorps + "</body></html>\n");
			response.ContentType = "text/html; charset=iso-8859-1";
			response.ContentLength64 = octets.Length;
			response.OutputStream.Write(octets, 0, octets.Length);
		}
	}
}
