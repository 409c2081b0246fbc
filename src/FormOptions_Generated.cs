using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalneNo
{
	/// <summary>
	/// Description of FormOptions_Generated.
	/// </summary>
	public partial class FormOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.TextBox textBoxLogin;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelVersionTel;
		/// <summary>
		/// The item order gives the stored versionTel index, so reordering the items changes what
		/// saved settings mean. DropDownList stops free text from being typed.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxVersionTel;
		/// <summary>
		/// This is also the AcceptButton, so Enter runs buttonOK_Click and its login check.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// This is also the CancelButton. Its Cancel result closes the dialog without saving
		/// anything.
		/// </summary>
		private System.Windows.Forms.Button buttonAnnuler;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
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
			this.labelLogin = new System.Windows.Forms.Label();
			this.textBoxLogin = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelVersionTel = new System.Windows.Forms.Label();
			this.comboBoxVersionTel = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelLogin
			// 
			this.labelLogin.AutoSize = true;
			this.labelLogin.Location = new System.Drawing.Point(12, 15);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(62, 13);
			this.labelLogin.TabIndex = 0;
			this.labelLogin.Text = "Login Free :";
			// 
			// textBoxLogin
			// 
			this.textBoxLogin.Location = new System.Drawing.Point(110, 12);
			this.textBoxLogin.Name = "textBoxLogin";
			this.textBoxLogin.Size = new System.Drawing.Size(180, 20);
			this.textBoxLogin.TabIndex = 1;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(12, 41);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(77, 13);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Mot de passe :";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(110, 38);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(180, 20);
			this.textBoxPassword.TabIndex = 3;
			// 
			// labelVersionTel
			// 
			this.labelVersionTel.AutoSize = true;
			this.labelVersionTel.Location = new System.Drawing.Point(12, 67);
			this.labelVersionTel.Name = "labelVersionTel";
			this.labelVersionTel.Size = new System.Drawing.Size(67, 13);
			this.labelVersionTel.TabIndex = 4;
			this.labelVersionTel.Text = "Téléphone :";
			// 
			// comboBoxVersionTel
			// 
			this.comboBoxVersionTel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVersionTel.Items.AddRange(new object[] {
			"Windows CE (CertInstaller)",
			"Windows Mobile 5 (certwm5)"});
			this.comboBoxVersionTel.Location = new System.Drawing.Point(110, 64);
			this.comboBoxVersionTel.Name = "comboBoxVersionTel";
			this.comboBoxVersionTel.Size = new System.Drawing.Size(180, 21);
			this.comboBoxVersionTel.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(134, 97);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnnuler.Location = new System.Drawing.Point(215, 97);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(75, 23);
			this.buttonAnnuler.TabIndex = 7;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.UseVisualStyleBackColor = true;
			// 
			// FormOptions
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(302, 132);
			this.Controls.Add(this.buttonAnnuler);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxVersionTel);
			this.Controls.Add(this.labelVersionTel);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxLogin);
			this.Controls.Add(this.labelLogin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
