/*
 * Fills DeclarationRevenus by control name, then picks the family situation and the number of
 * children. No button is clicked, so the result box is read as those selections left it. The
 * bracket function ImpotRevenus2005 is also called directly with a share count and an income.
 */
using System.Windows.Forms;
using Xunit;

namespace WinTEG_V3.Tests
{
	public class TaxTests : Ui
	{
		private static string Declare(int situation, int enfants, string salaire, string charges, string reduction)
		{
			var f = new DeclarationRevenus();
			f.Show();
			// A null leaves the box as the form opened it.
			if (salaire != null) f.Controls["salaires1"].Text = salaire;
			if (charges != null) f.Controls["boxCharges"].Text = charges;
			if (reduction != null) f.Controls["boxReductionImpots"].Text = reduction;
			((ComboBox) f.Controls["comboBox1"]).SelectedIndex = situation;
			((ComboBox) f.Controls["ComboNbEnfants"]).SelectedIndex = enfants;
			return f.Controls["resultBox"].Text;
		}

		[Fact]
		public void AMarriedCoupleWithTwoChildrenPaysTheBracketTaxLessTwentyEuros()
		{
			string result = Declare(0, 2, "40000", null, null);
			Assert.Contains("Nombre de parts : 3\n", result);
			// 28800 is 72 % of the 40000 of salary, and 1403 less the 20 euro reduction gives
			// 1383.
			Assert.Contains("Revenu Brut Global : 28800\n", result);
			Assert.Contains("Impôt résultant du barême : 1403\n", result);
			Assert.Contains("Réduction de 20 euros", result);
			Assert.Contains("Impôts sur les revenus : 1383\n", result);
		}

		[Fact]
		public void SharesChargesReductionAndTheTwentyEuroThreshold()
		{
			// single, 3 children: 1 + 2 shares; the labels left in the boxes count as zero
			string result = Declare(2, 3, null, null, null);
			Assert.Contains("Nombre de parts : 3\n", result);
			Assert.Contains("Revenu Brut Global : 0\n", result);
			Assert.DoesNotContain("Charges à déduire", result);

			result = Declare(2, 3, "40000", "1000", "500");
			Assert.Contains("Charges à déduire : 1000\n", result);
			// 28800 less 1000 of charges gives 27800; 1212 less 500 is 712, and the 20 euro
			// reduction leaves 692.
			Assert.Contains("Revenu Net Imposable : 27800\n", result);
			Assert.Contains("Impôt résultant du barême : 1212\n", result);
			Assert.Contains("Réduction d'impôt : 500\n", result);
			Assert.Contains("Impôts sur les revenus : 692\n", result);

			// 12 euros left: the online discount is not taken
			result = Declare(2, 3, "40000", "1000", "1200");
			Assert.DoesNotContain("Réduction de 20 euros", result);
			Assert.Contains("Impôts sur les revenus : 12\n", result);
		}

		[Fact]
		public void TheBracketsJoinAtTheirEdges()
		{
			Assert.Equal(0, DeclarationRevenus.ImpotRevenus2005(1, 4412));
			Assert.Equal(3003, DeclarationRevenus.ImpotRevenus2005(2, 30000));
			Assert.Equal(38249, DeclarationRevenus.ImpotRevenus2005(1, 100000));
			foreach (double n in new[] { 1.0, 3.0 })
				foreach (double edge in new[] { 4412, 8677, 15274, 24731, 40241, 49624 })
				{
					// The edges are per share, so they are scaled by n; one more euro may change
					// the tax by at most 2, so the brackets show no jump.
					double below = DeclarationRevenus.ImpotRevenus2005(n, edge * n);
					double above = DeclarationRevenus.ImpotRevenus2005(n, edge * n + 1);
					Assert.InRange(above - below, 0, 2);
				}
		}
	}
}
