using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CalneNo.Tests
{
	public class TestsOptionsEtActiveSync : TestFormMain
	{
		[Fact]
		public void OptionsEnregistreLeLoginSurOKEtRienSurAnnuler()
		{
			// No login stored: the Options dialog opens before the main window.
			QuandOuvert(f => f is FormOptions, f => Champ<Button>(f, "buttonAnnuler").PerformClick());
			Ouvrir();
			Assert.Equal("", m_form.GetNumero());
			Assert.Equal("", m_form.GetPassword());

			bool bResteOuvertSansLogin = false;
			QuandOuvert(f => f is FormOptions, f =>
			{
				FermerMessage();
				Champ<Button>(f, "buttonOK").PerformClick();
				bResteOuvertSansLogin = f.Visible;
				Champ<TextBox>(f, "textBoxLogin").Text = "0123456789";
				Champ<TextBox>(f, "textBoxPassword").Text = "motdepasse";
				Champ<Button>(f, "buttonOK").PerformClick();
			});
			Controle<Button>("buttonOptions").PerformClick();
			Assert.True(bResteOuvertSansLogin);
			Assert.Equal("0123456789", m_form.GetNumero());
			Assert.Equal("motdepasse", m_form.GetPassword());
		}

		[Fact]
		public void LeTimerSuitLeDossierDuTelephone()
		{
			Connecter("0123456789", "motdepasse");
			Ouvrir();
			Directory.CreateDirectory(m_strPDA);
			Assert.True(Attendre(() => Controle<Label>("labelDeviceName").Text == "MonPDA"));
			Assert.True(Attendre(() => Controle<Button>("buttonCopier").Enabled));
			Assert.True(Controle<CheckBox>("checkBoxPerso").Enabled && Controle<CheckBox>("checkBoxROOT").Enabled && Controle<CheckBox>("checkBoxCPF").Enabled);

			Directory.Delete(m_strPDA);
			Assert.True(Attendre(() => Controle<Label>("labelDeviceName").Text == ""));
			Assert.False(Controle<Button>("buttonCopier").Enabled || Controle<CheckBox>("checkBoxPerso").Enabled
			             || Controle<CheckBox>("checkBoxROOT").Enabled || Controle<CheckBox>("checkBoxCPF").Enabled);
		}
	}
}
