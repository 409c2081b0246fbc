/*
 * Designer layout for FormMain. It creates and positions the controls, binds their events to the
 * handlers in FormMain, and sets initial states such as checkBoxPerso checked and buttonValiderSIP
 * hidden. timerAS has a 1000 ms interval but runs only once FormMain_Load starts it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalneNo
{
	/// <summary>
	/// Description of FormMain_Generated.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Button buttonGO;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.TextBox textBoxStatus;
		private System.Windows.Forms.PictureBox pictureBoxLOGO;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxPasswordSIP;
		/// <summary>
		/// Shows the certificate folder listing that FormMain_Load navigates to.
		/// </summary>
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.Button buttonCopier;
		private System.Windows.Forms.Button buttonEffacer;
		private System.Windows.Forms.PictureBox pictureBoxAS;
		/// <summary>
		/// Created inside the components container, so Dispose below releases it along with the
		/// other non-visual components.
		/// </summary>
		private System.Windows.Forms.Timer timerAS;
		private System.Windows.Forms.Label labelDeviceName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBoxPerso;
		private System.Windows.Forms.CheckBox checkBoxCPF;
		private System.Windows.Forms.CheckBox checkBoxROOT;
		private System.Windows.Forms.CheckBox checkBoxSIPActive;
		private System.Windows.Forms.RadioButton radioButtonSIPVersFreebox;
		private System.Windows.Forms.RadioButton radioButtonSIPVersSIP;
		private System.Windows.Forms.Label labelTelSIP;
		private System.Windows.Forms.Button buttonValiderSIP;
		private System.Windows.Forms.Button buttonOptions;
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the container; the base class then disposes the
			// child controls.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.buttonGO = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxPasswordSIP = new System.Windows.Forms.TextBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.timerAS = new System.Windows.Forms.Timer(this.components);
			this.labelDeviceName = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBoxPerso = new System.Windows.Forms.CheckBox();
			this.checkBoxCPF = new System.Windows.Forms.CheckBox();
			this.checkBoxROOT = new System.Windows.Forms.CheckBox();
			this.checkBoxSIPActive = new System.Windows.Forms.CheckBox();
			this.radioButtonSIPVersFreebox = new System.Windows.Forms.RadioButton();
			this.radioButtonSIPVersSIP = new System.Windows.Forms.RadioButton();
			this.labelTelSIP = new System.Windows.Forms.Label();
			this.buttonValiderSIP = new System.Windows.Forms.Button();
			this.buttonOptions = new System.Windows.Forms.Button();
			this.pictureBoxAS = new System.Windows.Forms.PictureBox();
			this.buttonEffacer = new System.Windows.Forms.Button();
			this.buttonCopier = new System.Windows.Forms.Button();
			this.pictureBoxLOGO = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLOGO)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonGO
			// 
			this.buttonGO.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonGO.Location = new System.Drawing.Point(12, 149);
			this.buttonGO.Name = "buttonGO";
			this.buttonGO.Size = new System.Drawing.Size(396, 35);
			this.buttonGO.TabIndex = 1;
			this.buttonGO.Text = "Générer les certificats";
			this.buttonGO.UseVisualStyleBackColor = true;
			this.buttonGO.Click += new System.EventHandler(this.buttonGO_Click);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 123);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(396, 20);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 13;
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxStatus.Location = new System.Drawing.Point(12, 98);
			this.textBoxStatus.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.textBoxStatus.MinimumSize = new System.Drawing.Size(0, 20);
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.Size = new System.Drawing.Size(396, 15);
			this.textBoxStatus.TabIndex = 14;
			this.textBoxStatus.TabStop = false;
			this.textBoxStatus.TextChanged += new System.EventHandler(this.textBoxStatus_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(245, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 12);
			this.label4.TabIndex = 17;
			this.label4.Text = "Login SIP:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(245, 27);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(46, 12);
			this.label5.TabIndex = 18;
			this.label5.Text = "Pass SIP:";
			// 
			// textBoxPasswordSIP
			// 
			this.textBoxPasswordSIP.Location = new System.Drawing.Point(298, 24);
			this.textBoxPasswordSIP.Name = "textBoxPasswordSIP";
			this.textBoxPasswordSIP.Size = new System.Drawing.Size(120, 20);
			this.textBoxPasswordSIP.TabIndex = 10;
			this.textBoxPasswordSIP.TabStop = false;
			this.textBoxPasswordSIP.TextChanged += new System.EventHandler(this.textBoxPasswordSIP_TextChanged);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Location = new System.Drawing.Point(12, 192);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(396, 109);
			this.webBrowser1.TabIndex = 20;
			this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
			// 
			// timerAS
			// 
			this.timerAS.Interval = 1000;
			this.timerAS.Tick += new System.EventHandler(this.timerAS_Tick);
			// 
			// labelDeviceName
			// 
			this.labelDeviceName.AutoSize = true;
			this.labelDeviceName.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelDeviceName.Location = new System.Drawing.Point(123, 0);
			this.labelDeviceName.Name = "labelDeviceName";
			this.labelDeviceName.Size = new System.Drawing.Size(0, 13);
			this.labelDeviceName.TabIndex = 25;
			this.labelDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelDeviceName);
			this.panel1.Location = new System.Drawing.Point(239, 322);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(123, 21);
			this.panel1.TabIndex = 26;
			// 
			// checkBoxPerso
			// 
			this.checkBoxPerso.AutoSize = true;
			this.checkBoxPerso.Checked = true;
			this.checkBoxPerso.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPerso.Location = new System.Drawing.Point(177, 326);
			this.checkBoxPerso.Name = "checkBoxPerso";
			this.checkBoxPerso.Size = new System.Drawing.Size(53, 17);
			this.checkBoxPerso.TabIndex = 5;
			this.checkBoxPerso.Text = "Perso";
			this.checkBoxPerso.UseVisualStyleBackColor = true;
			// 
			// checkBoxCPF
			// 
			this.checkBoxCPF.AutoSize = true;
			this.checkBoxCPF.Location = new System.Drawing.Point(177, 308);
			this.checkBoxCPF.Name = "checkBoxCPF";
			this.checkBoxCPF.Size = new System.Drawing.Size(56, 17);
			this.checkBoxCPF.TabIndex = 4;
			this.checkBoxCPF.Text = "Config";
			this.checkBoxCPF.UseVisualStyleBackColor = true;
			// 
			// checkBoxROOT
			// 
			this.checkBoxROOT.AutoSize = true;
			this.checkBoxROOT.Location = new System.Drawing.Point(177, 344);
			this.checkBoxROOT.Name = "checkBoxROOT";
			this.checkBoxROOT.Size = new System.Drawing.Size(57, 17);
			this.checkBoxROOT.TabIndex = 6;
			this.checkBoxROOT.Text = "ROOT";
			this.checkBoxROOT.UseVisualStyleBackColor = true;
			// 
			// checkBoxSIPActive
			// 
			this.checkBoxSIPActive.AutoSize = true;
			this.checkBoxSIPActive.BackColor = System.Drawing.Color.White;
			this.checkBoxSIPActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxSIPActive.Location = new System.Drawing.Point(153, 55);
			this.checkBoxSIPActive.Name = "checkBoxSIPActive";
			this.checkBoxSIPActive.Size = new System.Drawing.Size(72, 16);
			this.checkBoxSIPActive.TabIndex = 27;
			this.checkBoxSIPActive.Text = "Activer SIP";
			this.checkBoxSIPActive.UseVisualStyleBackColor = false;
			this.checkBoxSIPActive.CheckedChanged += new System.EventHandler(this.checkBoxSIPActive_CheckedChanged);
			// 
			// radioButtonSIPVersFreebox
			// 
			this.radioButtonSIPVersFreebox.AutoSize = true;
			this.radioButtonSIPVersFreebox.BackColor = System.Drawing.Color.White;
			this.radioButtonSIPVersFreebox.Location = new System.Drawing.Point(324, 51);
			this.radioButtonSIPVersFreebox.Name = "radioButtonSIPVersFreebox";
			this.radioButtonSIPVersFreebox.Size = new System.Drawing.Size(63, 17);
			this.radioButtonSIPVersFreebox.TabIndex = 28;
			this.radioButtonSIPVersFreebox.Text = "Freebox";
			this.radioButtonSIPVersFreebox.UseVisualStyleBackColor = false;
			this.radioButtonSIPVersFreebox.CheckedChanged += new System.EventHandler(this.radioButtonSIPVersFreebox_CheckedChanged);
			// 
			// radioButtonSIPVersSIP
			// 
			this.radioButtonSIPVersSIP.AutoSize = true;
			this.radioButtonSIPVersSIP.BackColor = System.Drawing.Color.White;
			this.radioButtonSIPVersSIP.Location = new System.Drawing.Point(324, 68);
			this.radioButtonSIPVersSIP.Name = "radioButtonSIPVersSIP";
			this.radioButtonSIPVersSIP.Size = new System.Drawing.Size(42, 17);
			this.radioButtonSIPVersSIP.TabIndex = 28;
			this.radioButtonSIPVersSIP.TabStop = true;
			this.radioButtonSIPVersSIP.Text = "SIP";
			this.radioButtonSIPVersSIP.UseVisualStyleBackColor = false;
			this.radioButtonSIPVersSIP.CheckedChanged += new System.EventHandler(this.radioButtonSIPVersSIP_CheckedChanged);
			// 
			// labelTelSIP
			// 
			this.labelTelSIP.AutoSize = true;
			this.labelTelSIP.BackColor = System.Drawing.Color.White;
			this.labelTelSIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTelSIP.ForeColor = System.Drawing.Color.Green;
			this.labelTelSIP.Location = new System.Drawing.Point(298, 6);
			this.labelTelSIP.Name = "labelTelSIP";
			this.labelTelSIP.Size = new System.Drawing.Size(77, 13);
			this.labelTelSIP.TabIndex = 29;
			this.labelTelSIP.Text = "0909090909";
			// 
			// buttonValiderSIP
			// 
			this.buttonValiderSIP.BackColor = System.Drawing.Color.MediumSpringGreen;
			this.buttonValiderSIP.Location = new System.Drawing.Point(394, 58);
			this.buttonValiderSIP.Name = "buttonValiderSIP";
			this.buttonValiderSIP.Size = new System.Drawing.Size(24, 23);
			this.buttonValiderSIP.TabIndex = 30;
			this.buttonValiderSIP.TabStop = false;
			this.buttonValiderSIP.Text = "v";
			this.buttonValiderSIP.UseVisualStyleBackColor = false;
			this.buttonValiderSIP.Visible = false;
			this.buttonValiderSIP.Click += new System.EventHandler(this.buttonValiderSIP_Click);
			// 
			// buttonOptions
			// 
			this.buttonOptions.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOptions.Location = new System.Drawing.Point(83, 50);
			this.buttonOptions.Name = "buttonOptions";
			this.buttonOptions.Size = new System.Drawing.Size(56, 20);
			this.buttonOptions.TabIndex = 31;
			this.buttonOptions.Text = "Options";
			this.buttonOptions.UseVisualStyleBackColor = false;
			this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
			// 
			// pictureBoxAS
			// 
			this.pictureBoxAS.Image = global::CalneNo.Properties.Resources.active_off;
			this.pictureBoxAS.InitialImage = global::CalneNo.Properties.Resources.active_off;
			this.pictureBoxAS.Location = new System.Drawing.Point(368, 312);
			this.pictureBoxAS.Name = "pictureBoxAS";
			this.pictureBoxAS.Size = new System.Drawing.Size(41, 40);
			this.pictureBoxAS.TabIndex = 24;
			this.pictureBoxAS.TabStop = false;
			// 
			// buttonEffacer
			// 
			this.buttonEffacer.Image = global::CalneNo.Properties.Resources.Actions___button_cancel;
			this.buttonEffacer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonEffacer.Location = new System.Drawing.Point(12, 318);
			this.buttonEffacer.Name = "buttonEffacer";
			this.buttonEffacer.Size = new System.Drawing.Size(65, 31);
			this.buttonEffacer.TabIndex = 2;
			this.buttonEffacer.Text = "Effacer";
			this.buttonEffacer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEffacer.UseVisualStyleBackColor = true;
			this.buttonEffacer.Click += new System.EventHandler(this.buttonEffacer_Click);
			// 
			// buttonCopier
			// 
			this.buttonCopier.Image = global::CalneNo.Properties.Resources.next;
			this.buttonCopier.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonCopier.Location = new System.Drawing.Point(83, 318);
			this.buttonCopier.Name = "buttonCopier";
			this.buttonCopier.Size = new System.Drawing.Size(73, 31);
			this.buttonCopier.TabIndex = 3;
			this.buttonCopier.Text = "Installer";
			this.buttonCopier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCopier.UseVisualStyleBackColor = true;
			this.buttonCopier.Click += new System.EventHandler(this.buttonCopier_Click);
			// 
			// pictureBoxLOGO
			// 
			this.pictureBoxLOGO.Image = global::CalneNo.Properties.Resources.Banniere;
			this.pictureBoxLOGO.Location = new System.Drawing.Point(-89, 0);
			this.pictureBoxLOGO.Name = "pictureBoxLOGO";
			this.pictureBoxLOGO.Size = new System.Drawing.Size(631, 95);
			this.pictureBoxLOGO.TabIndex = 15;
			this.pictureBoxLOGO.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(245, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 32;
			this.label1.Text = "Rediriger vers:";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 368);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOptions);
			this.Controls.Add(this.buttonValiderSIP);
			this.Controls.Add(this.labelTelSIP);
			this.Controls.Add(this.radioButtonSIPVersSIP);
			this.Controls.Add(this.radioButtonSIPVersFreebox);
			this.Controls.Add(this.checkBoxSIPActive);
			this.Controls.Add(this.checkBoxROOT);
			this.Controls.Add(this.pictureBoxAS);
			this.Controls.Add(this.checkBoxCPF);
			this.Controls.Add(this.checkBoxPerso);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonEffacer);
			this.Controls.Add(this.buttonCopier);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.textBoxPasswordSIP);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxStatus);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.buttonGO);
			this.Controls.Add(this.pictureBoxLOGO);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Free Easy SIP V2.1";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLOGO)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
