/*
 * Clicks both start buttons; since each window is shown without blocking, both stay open and
 * appear in Application.OpenForms.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinTEG_V3.Tests
{
	public class StartTests : Ui
	{
		[Fact]
		public void TheButtonsOpenTheLoanAndTaxWindows()
		{
			var start = new MainEntryPointForm();
			start.Show();
			Click(start, "buttonEmprunts");
			Click(start, "buttonImpots");
			var open = Application.OpenForms.Cast<Form>().ToList();
			Assert.Contains(open, f => f is FullVersionV3);
			Assert.Contains(open, f => f is DeclarationRevenus);
		}
	}
}
