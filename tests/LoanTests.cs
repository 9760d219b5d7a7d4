/*
 * Drives FullVersionV3 the way a user would. Loan builds an action that fills and confirms the
 * loan dialog, and DefineLoan queues that action, clicks the button that opens the dialog, then
 * takes the newest schedule from listbEch. The tests check the amounts in the resulting table, the
 * handling of bad input and of cancelling, and removal from the lists on close. They also check a
 * scenario file read back under another culture, and the language of the notes.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinTEG_V3.Tests
{
	public class LoanTests : Ui
	{
		private readonly FullVersionV3 main = new FullVersionV3();

		public LoanTests()
		{
			main.Show();
		}

		/// <summary>
		/// The values are typed as text, with a comma as decimal separator because the Ui base
		/// constructor sets the fr-FR culture.
		/// </summary>
		public static Action<Form> Loan(string montant, string taux, string n, string assurance, string frais)
		{
			return d =>
			{
				Find<TextBox>(d, "textBoxMontant").Text = montant;
				Find<TextBox>(d, "textBoxTaux").Text = taux;
				Find<TextBox>(d, "textBoxNbEcheances").Text = n;
				Find<TextBox>(d, "textBoxAssurance").Text = assurance;
				Find<TextBox>(d, "textBoxFrais").Text = frais;
				Click(d, "buttonOK");
			};
		}

		// Defines a loan through FullVersionV3's button and returns its schedule.
		public static Echeancier DefineLoan(FullVersionV3 main, Action<Form> loan)
		{
			// The answer is queued before the click because the click blocks inside the modal
			// dialog until that dialog closes.
			Answer(loan);
			Click(main, "buttonInitEmprunt");
			return (Echeancier) main.listbEch.Items[main.listbEch.Items.Count - 1];
		}

		[Fact]
		public void DefiningALoanOpensItsSchedule()
		{
			Echeancier e = DefineLoan(main, Loan("100000", "3,6", "240", "20", "500"));
			DataTable table = e.getDataSet().Tables["TableauEcheances"];
			// 605.11 is the 585.11 payment plus the 20 of insurance; row 0 holds only the 500 of
			// fees, and row 240 has no remaining balance.
			Assert.Equal(585.11, HistoriqueEvents.getPremiereMensualiteHorsAssurance(e));
			Assert.Equal(240, HistoriqueEvents.getEcheanceMax(e));
			Assert.Equal(605.11, table.Rows[1]["Montant payé"]);
			Assert.Equal(500.0, table.Rows[0]["Montant payé"]);
			Assert.Equal(DBNull.Value, table.Rows[240]["Reste dû"]);
			Assert.True(main.listbEch1.Items.Contains(e));
			Assert.True(main.listbEch2.Items.Contains(e));
			Assert.True(Find<Button>(main, "buttonModulation").Enabled);
			Assert.True(Find<Button>(main, "buttonRembPartiel").Enabled);

			// no insurance and no fees: the payment alone
			e = DefineLoan(main, Loan("10000", "6", "24", "0", "0"));
			Assert.Equal(443.21, e.getDataSet().Tables["TableauEcheances"].Rows[1]["Montant payé"]);
			Assert.Equal(24, HistoriqueEvents.getEcheanceMax(e));
		}

		[Fact]
		public void ABadValueKeepsTheDialogAndCancellingMakesNoSchedule()
		{
			string bad = null, cancelled = null;
			// Four answers in turn: the dialog with a bad amount, its error box, the same dialog
			// (still open) cancelled, then the notice shown after cancelling.
			Answer(Loan("1000x0", "3,6", "240", "0", "0"),
				box => { bad = Message(box); box.Close(); },
				d => Click(d, "buttonAnnuler"),
				box => { cancelled = Message(box); box.Close(); });
			Click(main, "buttonInitEmprunt");
			Assert.Equal("Valeur incorrecte.", bad);
			Assert.StartsWith("Pour étudier différent scénarios", cancelled);
			Assert.Empty(main.listbEch.Items);
		}

		[Fact]
		public void ClosingAScheduleTakesItOutOfTheLists()
		{
			Echeancier e = DefineLoan(main, Loan("10000", "6", "24", "0", "0"));
			e.Close();
			Assert.Empty(main.listbEch.Items);
			Assert.Empty(main.listbEch1.Items);
			Assert.Empty(main.listbEch2.Items);
		}

		[Fact]
		public void AScenarioWrittenAndReadBackPlaysTheSameSchedule()
		{
			// getHistorique gives the loan's event history, which Play replays into a new data
			// set.
			HistoriqueEvents he = DefineLoan(main, Loan("100000", "3,6", "240", "20", "500")).getHistorique();
			DataTable before = he.Play().Tables["TableauEcheances"];
			he.SetTitle("");
			string file = Path.GetTempFileName();
			he.Write(file);
			// read back under another regional setting: month/day order and '.' as the decimal separator
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			HistoriqueEvents read = new HistoriqueEvents(file);
			Assert.Equal("", read.GetTitle());
			read.SetTitle("Relu");
			Assert.Equal("Relu", read.GetTitle());
			DataTable after = read.Play().Tables["TableauEcheances"];
			Assert.Equal(before.Rows.Count, after.Rows.Count);
			foreach (string column in new[] { "Date", "Montant payé", "dont frais", "Reste dû" })
				for (int i = 0; i < before.Rows.Count; i++)
					Assert.Equal(before.Rows[i][column], after.Rows[i][column]);
			// Some step of writing, reading or playing leaves this working file in the current
			// directory.
			Assert.True(File.Exists("_optimcredit_current_internal_data.xml"));
			File.Delete(file);
		}

		[Fact]
		public void TheNotesAreInEnglishWhenAsked()
		{
			HistoriqueEvents he = DefineLoan(main, Loan("10000", "6", "24", "0", "0")).getHistorique();
			Assert.StartsWith("remboursements de ", (string) he.Play().Tables["TableauEcheances"].Rows[1]["Notes"]);
			// english is static and shared by every test, so the finally block puts it back.
			AdwareV3.english = true;
			try
			{
				Assert.StartsWith("monthly payments ", (string) he.Play().Tables["TableauEcheances"].Rows[1]["Notes"]);
			}
			finally
			{
				AdwareV3.english = false;
			}
		}
	}
}
