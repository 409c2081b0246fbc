using System;
using System.Windows.Forms;
using CalneNo.Properties;

namespace CalneNo
{
	/// <summary>
	/// Identifiants du compte Free et type de téléphone.
	/// </summary>
	public partial class FormOptions : Form
	{
		private FormMain m_form;

		public FormOptions(FormMain form)
		{
			InitializeComponent();
			m_form = form;
			textBoxLogin.Text = m_form.GetNumero();
			textBoxPassword.Text = m_form.GetPassword();
			// versionTel : 0 = Windows CE (CertInstaller.exe), 1 = Windows Mobile 5 (certwm5.exe)
			comboBoxVersionTel.SelectedIndex = Settings.Default.versionTel;
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// An empty login keeps the dialog open because DialogResult stays unset. An empty
			// password is accepted.
			if (textBoxLogin.Text == "")
			{
				MessageBox.Show("Saisissez votre login Free.", "Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Settings.Default.login = DPAPI.Encrypt(DPAPI.KeyType.UserKey, textBoxLogin.Text, null, "My Data");
			Settings.Default.password = DPAPI.Encrypt(DPAPI.KeyType.UserKey, textBoxPassword.Text, null, "My Data");
			Settings.Default.versionTel = comboBoxVersionTel.SelectedIndex;
			Settings.Default.Save();
			// Setting DialogResult closes the dialog only after both fields are encrypted and the
			// settings are saved.
			DialogResult = DialogResult.OK;
		}
	}
}
