/*
 * Tests the SIP settings panel of the main form against a local FreeSite stub, started on PORT for
 * each test and stopped on dispose. Each test logs in and opens the panel. It then checks that the
 * controls take the stub's state, that a wrong password leaves them empty and disabled, and that
 * validating sends the mode and SIP password to both the stub and the form.
 */
using System.Windows.Forms;
using FreeStub;
using Xunit;

namespace CalneNo.Tests
{
	public class TestsParamsSIP : TestFormMain
	{
		/// <summary>
		/// The password mixes &amp;, =, +, % and an accented letter, and the tests log in with
		/// exactly this string.
		/// </summary>
		private readonly FreeSite m_site = new FreeSite("0123456789", "mot&de=passe+%é", "0950123456");

		public TestsParamsSIP()
		{
			m_site.Start(PORT);
		}

		public override void Dispose()
		{
			base.Dispose();
			m_site.Stop();
		}

		[Fact]
		public void LaLectureRemplitLesControlesDepuisLeSite()
		{
			// Stub state is set before connecting, so the panel should show active with the
			// SIP-to-SIP radio button checked.
			m_site.m_bActif = true;
			m_site.m_nMode = 1;
			Connecter("0123456789", "mot&de=passe+%é");
			Ouvrir();
			Assert.True(Attendre(() => Controle<Label>("labelTelSIP").Text == "0950123456"));
			Assert.True(Controle<CheckBox>("checkBoxSIPActive").Checked);
			Assert.True(Controle<RadioButton>("radioButtonSIPVersSIP").Checked);
			Assert.False(Controle<RadioButton>("radioButtonSIPVersFreebox").Checked);
			Assert.True(Controle<CheckBox>("checkBoxSIPActive").Enabled && Controle<RadioButton>("radioButtonSIPVersSIP").Enabled
			            && Controle<TextBox>("textBoxPasswordSIP").Enabled);
			Assert.False(Controle<Button>("buttonValiderSIP").Visible);
		}

		[Fact]
		public void UnMauvaisMotDePasseNeRemplitRien()
		{
			Connecter("0123456789", "faux");
			Ouvrir();
			// The condition is never true, so this waits the full 2000 before checking that
			// nothing was filled.
			Attendre(() => false, 2000);
			Assert.Equal("", Controle<Label>("labelTelSIP").Text);
			Assert.False(Controle<CheckBox>("checkBoxSIPActive").Enabled);
		}

		[Fact]
		public void LaModificationEstEnvoyeeEtUnMotDePasseRefuseNeChangeRien()
		{
			Connecter("0123456789", "mot&de=passe+%é");
			Ouvrir();
			Assert.True(Attendre(() => Controle<CheckBox>("checkBoxSIPActive").Enabled));
			Controle<RadioButton>("radioButtonSIPVersSIP").Checked = true;
			Controle<CheckBox>("checkBoxSIPActive").Checked = true;
			Controle<TextBox>("textBoxPasswordSIP").Text = "nouveaumdp";
			Controle<Button>("buttonValiderSIP").PerformClick();
			Assert.True(m_site.m_bActif);
			Assert.Equal(1, m_site.m_nMode);
			Assert.Equal("nouveaumdp", m_site.m_strPasswordSIP);
			Assert.Equal("nouveaumdp", m_form.GetPasswordSIP());
			Assert.False(Controle<Button>("buttonValiderSIP").Visible);

			// A second validation with "court" must leave both stored passwords at "nouveaumdp".
			Controle<TextBox>("textBoxPasswordSIP").Text = "court";
			FermerMessage();
			Controle<Button>("buttonValiderSIP").PerformClick();
			Assert.Equal("nouveaumdp", m_site.m_strPasswordSIP);
			Assert.Equal("nouveaumdp", m_form.GetPasswordSIP());
		}
	}
}
