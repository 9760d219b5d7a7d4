/*
 * Each test gets a fresh FullVersionV3 holding one loan of 100000 at 3.6 % over 240 months. A
 * modulation, an early repayment or a combination of two schedules each adds a new schedule at the
 * end of listbEch, which Last reads. Paid looks rows up by echeance number, and MessageAfter
 * captures the message box that a click ends with.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WinTEG_V3.Tests
{
	public class ScenarioTests : Ui
	{
		private readonly FullVersionV3 main = new FullVersionV3();
		private readonly Echeancier loan;

		public ScenarioTests()
		{
			main.Show();
			loan = LoanTests.DefineLoan(main, LoanTests.Loan("100000", "3,6", "240", "20", "500"));
		}

		private Echeancier Last()
		{
			return (Echeancier) main.listbEch.Items[main.listbEch.Items.Count - 1];
		}

		private static double Paid(Echeancier e, int ech)
		{
			// Rows.Find searches the table's primary key, so the row is chosen by echeance number
			// rather than by position.
			return (double) e.getDataSet().Tables["TableauEcheances"].Rows.Find(ech)["Montant payé"];
		}

		private string MessageAfter(string button, params Action<Form>[] dialogs)
		{
			string text = null;
			Action<Form>[] answers = new Action<Form>[dialogs.Length + 1];
			dialogs.CopyTo(answers, 0);
			// The message box comes last, after the given dialogs, and is closed once its text is
			// saved.
			answers[dialogs.Length] = box => { text = Message(box); box.Close(); };
			Answer(answers);
			Click(main, button);
			return text;
		}

		[Fact]
		public void AModulationRaisesThePaymentsFromItsEcheance()
		{
			Assert.Equal("Il faut d'abord sélectionner un échéancier.", MessageAfter("buttonModulation"));

			main.listbEch.SelectedItem = loan;
			Answer(d =>
			{
				var c = (ChoixModulation) d;
				c.getTextBoxEcheance().Text = "13";
				c.getTextBoxVariation().Text = "10";
				Click(d, "buttonOK");
			});
			Click(main, "buttonModulation");
			Echeancier e = Last();
			Assert.NotSame(loan, e);
			Assert.Equal(loan.LongName, e.LongName);
			Assert.Equal(605.11, Paid(e, 12));
			// Echeance 12 keeps 605.11; from 13 on, the 585.11 payment rises by 10 %, that is
			// 58.51, giving 663.62.
			Assert.Equal(663.62, Paid(e, 13));
			Assert.True(HistoriqueEvents.getEcheanceMax(e) < 240);
		}

		[Fact]
		public void AnEarlyRepaymentPaysItsPenaltyAndEndsTheLoanSooner()
		{
			main.listbEch.SelectedItem = loan;
			Action<Form> badAmount = d =>
			{
				var c = (ChoixRembAnticipe) d;
				c.tboxEcheance.Text = "60";
				c.tboxMontant.Text = "2000a";
				c.tboxTauxPenalite.Text = "3";
				Click(d, "buttonOK");
			};
			Assert.Equal("Impossible de lire la valeur du montant.\nFormat incorrect.", MessageAfter("buttonRembPartiel", badAmount));
			// The bad amount adds no schedule.
			Assert.Single(main.listbEch.Items);

			Answer(d =>
			{
				var c = (ChoixRembAnticipe) d;
				c.textBox1.Text = "Anticipé";
				c.tboxEcheance.Text = "60";
				c.tboxMontant.Text = "20000";
				c.tboxTauxPenalite.Text = "3";
				Click(d, "buttonOK");
			});
			Click(main, "buttonRembPartiel");
			Echeancier e = Last();
			Assert.Equal("Anticipé", e.LongName);
			DataRow row = e.getDataSet().Tables["TableauEcheances"].Rows[60];
			// 20605.11 is the 20000 repaid plus the usual 605.11; 620 is the 3 % penalty on 20000,
			// which is 600, plus 20.
			Assert.Equal(20605.11, row["Montant payé"]);
			Assert.Equal(620.0, (double) row["dont frais"], 6);
			Assert.True(HistoriqueEvents.getEcheanceMax(e) < 240);
		}

		private Echeancier Combine(string button, string ech)
		{
			// Both sides hold the same loan, and ech shifts the right-hand schedule by that many
			// echeances.
			main.listbEch1.SelectedItem = loan;
			main.listbEch2.SelectedItem = loan;
			Answer(d => { ((ChoixOpeBinaire) d).tboxEch2surEch1.Text = ech; Click(d, "buttonOK"); });
			Click(main, button);
			return Last();
		}

		[Fact]
		public void TwoSchedulesAddAndSubtractEcheanceByEcheance()
		{
			Assert.Equal("Il faut d'abord sélectionner un échéancier à gauche.", MessageAfter("bAjouter"));

			Echeancier sum = Combine("bAjouter", "0");
			Assert.Equal(loan.LongName + " + " + loan.LongName, sum.LongName);
			// A combined schedule has no history to replay.
			Assert.Null(sum.getHistorique());
			for (int i = 0; i <= 240; i++) Assert.Equal(2 * Paid(loan, i), Paid(sum, i), 6);

			Echeancier difference = Combine("bSoustraire", "0");
			foreach (DataRow row in difference.getDataSet().Tables["TableauEcheances"].Rows)
			{
				Assert.Equal(0.0, (double) row["Montant payé"]);
				Assert.Equal(0.0, (double) row["Reste dû"]);
			}

			Echeancier shifted = Combine("bAjouter", "12");
			// Shifted by 12, the right-hand copy starts at echeance 12 and ends at 252; echeance
			// 12 adds that copy's row 0, the 500 of fees, to the left copy's row 12.
			Assert.Equal(252, HistoriqueEvents.getEcheanceMax(shifted));
			Assert.Equal(Paid(loan, 11), Paid(shifted, 11));
			Assert.Equal(Paid(loan, 12) + Paid(loan, 0), Paid(shifted, 12), 6);
			Assert.Equal(Paid(loan, 240), Paid(shifted, 252));

			shifted.Close();
			Assert.False(main.listbEch.Items.Contains(shifted));
		}
	}
}
