/*
 * Installs certificates and a phone configuration file onto a device connected through ActiveSync,
 * working on a separate thread. The constructor stores the form in the shared static m_form and
 * starts loop. loop connects through FormMain.Rapi, runs up to three steps chosen by the form, and
 * reports each stage through SetProgression. Each step copies a file to the device with
 * CopierFichierVersPDA (cecopy.exe), then starts an installer on the device through rapistart.exe.
 * It waits for each process to exit before going on. The success, error and no-device outcomes
 * each end with a progress value of 100 and a Disconnect.
 */
using System;
using System.IO;
using System.Threading;

namespace CalneNo
{
    class ThreadInstall
    {
        /// <summary>
        /// Runs loop; it is started in the constructor and is never joined or stopped by this
        /// class.
        /// </summary>
        public Thread m_thread;

        /// <summary>
        /// Copies a desktop file to the device by running cecopy.exe from the current directory,
        /// with the device path prefixed by "dev:". Returns true once cecopy has run; an exception
        /// from starting the process is written to the console and thrown on to the caller.
        /// </summary>
        public static bool CopierFichierVersPDA(string orig, string dest)
        {
            try
            {
                System.Diagnostics.Process processus = new System.Diagnostics.Process();
                processus.StartInfo.CreateNoWindow = true;
                processus.StartInfo.FileName = "cecopy.exe";
                processus.StartInfo.WorkingDirectory = ".";
                // For example, orig "dir\a.pfx" and dest "a.pfx" give the arguments "dir\a.pfx
                // dev:a.pfx".
                processus.StartInfo.Arguments = orig + " dev:" + dest;
                processus.StartInfo.UseShellExecute = false;
                processus.Start();
                // Waiting here makes the copy finish before the caller starts an installer on the
                // copied file.
                processus.WaitForExit();
                processus.Dispose();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
            return true;
        }

        public ThreadInstall(FormMain form)
        {
            // Must be set before the thread starts, because loop and SetProgression read this
            // static field without checking it.
            ThreadInstall.m_form = form;
            m_thread = new Thread(new ThreadStart(loop));
            m_thread.Start();
        }

        /// <summary>
        /// Steps run in the order of GetInstallerVers indexes 0, 2 and 1: personal certificate at
        /// 40, root certificate at 50, phone configuration at 60. An exception from a copy or a
        /// process start skips the remaining steps and goes to the catch.
        /// </summary>
        public static void loop()
        {
            OpenNETCF.Desktop.Communication.RAPI rapi = FormMain.Rapi;
            // Connect is called before DevicePresent is read. It sits outside the try, so an
            // exception here is not caught by loop.
            rapi.Connect();
            // Shown at 30 before the presence check, so the prompt appears even when the device
            // turns out to be absent.
            SetProgression("Reliez le PDA au PC via ActiveSync", 30);
            if (rapi.DevicePresent)
            {
                try
                {
                    if (m_form.GetInstallerVers(0))
                    {
                        SetProgression("Installation du certificat personnel", 40);
                        // A versionTel of 0 selects CertInstaller.exe; any other value selects
                        // certwm5.exe, which is copied to the device first.
                        if (Properties.Settings.Default.versionTel == 0)
                        { 
                            // cas WINCE : utilisation de CertInstaller.exe
                            if (CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, FormMain.FICHIER_PFX), FormMain.FICHIER_PFX))
                            {
                                System.Diagnostics.Process processus = new System.Diagnostics.Process();
                                processus.StartInfo.CreateNoWindow = true;
                                processus.StartInfo.FileName = "rapistart.exe";
                                processus.StartInfo.WorkingDirectory = ".";
                                // "-p free" is passed to CertInstaller.exe together with the
                                // personal certificate file copied just above.
                                processus.StartInfo.Arguments = "CertInstaller.exe -p free \\" + FormMain.FICHIER_PFX;
                                processus.StartInfo.UseShellExecute = false;
                                processus.Start();
                                processus.WaitForExit();
                                processus.Dispose();
                            }
                        }
                        else
                        {
                            // cas WIN 5 : utilisation de certwm5.exe
                            CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, "..", "certwm5.exe"), "certwm5.exe");
                            // CopierFichierVersPDA either returns true or throws, so whenever it
                            // returns, the installer below runs.
                            if (CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, FormMain.FICHIER_PFX), FormMain.FICHIER_PFX))
                            {
                                System.Diagnostics.Process processus = new System.Diagnostics.Process();
                                processus.StartInfo.CreateNoWindow = true;
                                processus.StartInfo.FileName = "rapistart.exe";
                                processus.StartInfo.WorkingDirectory = ".";
                                processus.StartInfo.Arguments = "certwm5.exe " + FormMain.FICHIER_PFX;
                                processus.StartInfo.UseShellExecute = false;
                                processus.Start();
                                processus.WaitForExit();
                                processus.Dispose();
                            }
                        }
                    }
                    // Root certificate step; on the non-zero versionTel branch the file name is
                    // passed to CertInst.exe without a leading backslash.
                    if (m_form.GetInstallerVers(2))
                    {
                        SetProgression("Installation du certificat ROOT", 50);
                        if (Properties.Settings.Default.versionTel == 0)
                        {
                            // cas WINCE : utilisation de CertInstaller.exe
                            if (CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, FormMain.FICHIER_CERT_ROOT), FormMain.FICHIER_CERT_ROOT))
                            {
                                System.Diagnostics.Process processus = new System.Diagnostics.Process();
                                processus.StartInfo.CreateNoWindow = true;
                                processus.StartInfo.FileName = "rapistart.exe";
                                processus.StartInfo.WorkingDirectory = ".";
                                processus.StartInfo.Arguments = "CertInstaller.exe \\" + FormMain.FICHIER_CERT_ROOT;
                                processus.StartInfo.UseShellExecute = false;
                                processus.Start();
                                processus.WaitForExit();
                                processus.Dispose();
                            }
                        }
                        else
                        {
                            // cas WIN 5 : utilisation de CertInst.exe
                            if (CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, FormMain.FICHIER_CERT_ROOT), FormMain.FICHIER_CERT_ROOT))
                            {
                                System.Diagnostics.Process processus = new System.Diagnostics.Process();
                                processus.StartInfo.CreateNoWindow = true;
                                processus.StartInfo.FileName = "rapistart.exe";
                                processus.StartInfo.WorkingDirectory = ".";
                                processus.StartInfo.Arguments = "CertInst.exe " + FormMain.FICHIER_CERT_ROOT;
                                processus.StartInfo.UseShellExecute = false;
                                processus.Start();
                                processus.WaitForExit();
                                processus.Dispose();
                            }
                        }
                    }
                    // Index 1 is checked last, so the configuration file is loaded only after both
                    // certificate steps.
                    if (m_form.GetInstallerVers(1))
                    {
                        SetProgression("Configuration du téléphone", 60);
                        // wceload.exe is started on the device with the CPF file copied here.
                        if (CopierFichierVersPDA(Path.Combine(FormMain.FICHIER_REPERTOIRE, FormMain.FICHIER_CPF), FormMain.FICHIER_CPF))
                        {
                            System.Diagnostics.Process processus = new System.Diagnostics.Process();
                            processus.StartInfo.CreateNoWindow = true;
                            processus.StartInfo.FileName = "rapistart.exe";
                            processus.StartInfo.WorkingDirectory = ".";
                            processus.StartInfo.Arguments = "wceload.exe \\" + FormMain.FICHIER_CPF;
                            processus.StartInfo.UseShellExecute = false;
                            processus.Start();
                            processus.WaitForExit();
                            processus.Dispose();
                        }
                    }
                }
                catch (Exception e)
                { 
                    // Erreur lors du transfert des fichiers.
                    ThreadInstall.SetProgression("Erreur lors de la copie. " + e.Message, 100);
                    // Disconnect is repeated in each exit branch because there is no finally
                    // block. The exception text is appended to the error message.
                    rapi.Disconnect();
                    return;
                }
                // Reached only when every selected step has finished without an exception.
                rapi.Disconnect();
            }
            else
            { 
                // Non connecté en ActiveSync
                ThreadInstall.SetProgression("ERREUR ! Vérifiez que le PDA est relié au PC via ActiveSync", 100);
                // Reached when Connect returned but DevicePresent is false.
                rapi.Disconnect();
                return;
            }
            ThreadInstall.SetProgression("Terminé ! Vérifiez votre PDA", 100);
        }

        /// <summary>
        /// Calls the form through Invoke, which blocks this worker thread until the UI thread has
        /// run delegSetProgInstall. The text gets ".." appended, and n is the progress value, from
        /// 30 to 100 in loop.
        /// </summary>
        public static void SetProgression(string s, int n)
        {
            m_form.Invoke(m_form.delegSetProgInstall, s + "..", n);
        }

        /// <summary>
        /// Static, so every ThreadInstall shares it, and the most recent constructor call sets it.
        /// </summary>
        public static FormMain m_form;
    }
}
