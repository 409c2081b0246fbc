using System;
using System.Text;
using System.Threading;
using System.Net;
using System.IO;

namespace CalneNo
{
    /// <summary>
    /// If SIP not configured, must get SIP param from freephonie's website when user wants to configure SIP device.
    /// </summary>
    class ThreadGetSIPParams
    {
        public Thread m_thread;

        public static FormMain m_form;

        /// <summary>
        /// Polled between attempts and every 100 ms during the retry wait, so a stop takes effect
        /// within about 100 ms of waiting.
        /// </summary>
        public static bool m_bStopRequested = false;

        public ThreadGetSIPParams(FormMain form)
        {
            ThreadGetSIPParams.m_form = form;
            m_thread = new Thread(new ThreadStart(loop));
            m_thread.Start();
        }

        /// <summary>
        /// Repeats until the parameters are handed to the form or a stop is requested. Any
        /// exception leads to a 10 second wait and a new attempt. That includes the wrong-login
        /// exception and parse failures where an IndexOf result is -1.
        /// </summary>
        public static void loop()
        {
            while (true)
            {
                if (m_bStopRequested) return;
                string strLoginUrl = Properties.Settings.Default.urlSubscribes + "/login/login.pl";
                string strLocation = "";
                try
                {
                    HttpWebRequest requestLogin = (HttpWebRequest)WebRequest.Create(strLoginUrl);
                    requestLogin.Method = "POST";
                    requestLogin.UserAgent = FormMain.BRAVIDOR_USER_AGENT;
                    requestLogin.Accept = "";
                    // Redirects are not followed, so the login response's own Location header can
                    // be read. A missing header gives null and throws on IndexOf, which leads to a
                    // retry.
                    requestLogin.AllowAutoRedirect = false;
                    string strLoginData = "login=" + Uri.EscapeDataString(m_form.GetNumero()) 
                                      + "&pass=" + Uri.EscapeDataString(m_form.GetPassword()) 
                                      + "&ok=login";
                    // Tout se passe au niveau du protocole HTTP : il faut envoyer les paramètres dans le bon format.
                    byte[] loginBytes = new ASCIIEncoding().GetBytes(strLoginData);
                    requestLogin.ContentLength = loginBytes.Length;
                    requestLogin.ContentType = "application/x-www-form-urlencoded";
                    Stream requestLoginStream = requestLogin.GetRequestStream();
                    requestLoginStream.Write(loginBytes, 0, loginBytes.Length); requestLoginStream.Close();

                    HttpWebResponse responseLogin = (HttpWebResponse)requestLogin.GetResponse();
                    strLocation = responseLogin.Headers.Get("Location");
                    // nécessaire sinon la connexion reste active et on ne peut plus envoyer la requete suivante ?!?!
                    StreamReader srLogin = new StreamReader(responseLogin.GetResponseStream()); srLogin.ReadToEnd(); srLogin.Close();
                    if (strLocation.IndexOf("error=1") >= 0)
                    {
                        throw new Exception("Mauvais login ou mot de passe");
                    }
                    int posDeb = strLocation.IndexOf("?id=");
                    // Everything from "?id=" onward is kept as the query. For example, a Location
                    // ending in "?id=12&idt=ab" gives adminsip.pl?id=12&idt=ab.
                    string strAdminSIP = Properties.Settings.Default.urlAdsls + "/adminsip.pl" + strLocation.Substring(posDeb, strLocation.Length - posDeb);
                    HttpWebRequest requestGetSipParams = (HttpWebRequest)WebRequest.Create(strAdminSIP);
                    requestGetSipParams.Method = "GET";
                    requestGetSipParams.UserAgent = FormMain.BRAVIDOR_USER_AGENT;
                    requestGetSipParams.Accept = "";
                    requestGetSipParams.AllowAutoRedirect = false;
                    requestGetSipParams.ContentType = "application/x-www-form-urlencoded";
                    //2°requête :
                    HttpWebResponse responseGetSipParams = (HttpWebResponse)requestGetSipParams.GetResponse();
                    Stream receiveStream = responseGetSipParams.GetResponseStream();
                    StreamReader readStream = new StreamReader(receiveStream, Encoding.GetEncoding(850));
                    string strResponse = readStream.ReadToEnd(); readStream.Close(); receiveStream.Close(); responseGetSipParams.Close();
                    //findind the printable phone number : 
                    //<dd><span class="value red">N°NGN : +33999999999&nbsp;</span></dd>
                    int i = strResponse.IndexOf("<span class=\"value red\">"); int j = strResponse.IndexOf("</span>", i);
                    // 24 is the length of <span class="value red">, so the number starts just
                    // after that tag and ends before the next </span>.
                    string strPhoneNumber = strResponse.Substring(i + 24, j - i - 24);
                    //findind the SIP register for SIP device is ac<div class="switch"> , when oui, it is checked
                    i = strResponse.IndexOf("div class=\"switch\"");
                    j = strResponse.IndexOf("oui", i);
                    string strSIP = strResponse.Substring(i, j - i);
                    //findind the nomade for sip device : <input type="Radio" value="1" name="mode" onclick="ouimoi(1)" <#PF_NOMADE=1#>>Sur le Réseau France Telecom</span>
                    i = strResponse.IndexOf("<input type=\"radio\" value=\"1\" name=\"mode\"", StringComparison.OrdinalIgnoreCase);
                    j = strResponse.IndexOf("/span>", i);
                    string strNomade = strResponse.Substring(i, j - i);
                    // The order and types must match delegSetParamsSIP's parameters: the number
                    // string, a bool for the switch being on, and an int that is 1 when the mode
                    // radio is checked.
                    object[] sipParams = { strPhoneNumber, strSIP.Contains("class=\"on") , strNomade.Contains("checked") ? 1 : 0 };
                    m_form.Invoke(m_form.delegSetParamsSIP, sipParams);
                    break;
                }
                catch (Exception )
                {
                    Console.WriteLine("ERROR getting SIP PARAMS !");
                    //Quand les access data sont bons, mais connexion impossible pour d'autres raisons (service Free hors ligne, ... ) :
                    //on attend 10secondes ... puis on boucle ...
                    int delay = 10000;
                    while (delay > 0)
                    {
                        Thread.Sleep(100);
                        delay -= 100;
                        if (m_bStopRequested) return;
                    }
                }
            }
        }
    }
}
