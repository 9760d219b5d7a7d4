/*
 * Opens a small fixed-size start window whose two buttons each open a separate program window, and
 * builds ad-server page addresses by resolving a page against the AdServer application setting.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Fenêtre de démarrage : ouvre le calcul des emprunts et la déclaration des revenus.
	public class MainEntryPointForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonEmprunts;
		private System.Windows.Forms.Button buttonImpots;

		public MainEntryPointForm()
		{
			InitializeComponent();
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.buttonEmprunts = new System.Windows.Forms.Button();
			this.buttonImpots = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonEmprunts
			// 
			this.buttonEmprunts.Location = new System.Drawing.Point(24, 24);
			this.buttonEmprunts.Name = "buttonEmprunts";
			this.buttonEmprunts.Size = new System.Drawing.Size(232, 40);
			this.buttonEmprunts.TabIndex = 0;
			this.buttonEmprunts.Text = "Emprunts et placements";
			this.buttonEmprunts.Click += new System.EventHandler(this.buttonEmprunts_Click);
			// 
			// buttonImpots
			// 
			this.buttonImpots.Location = new System.Drawing.Point(24, 80);
			this.buttonImpots.Name = "buttonImpots";
			this.buttonImpots.Size = new System.Drawing.Size(232, 40);
			this.buttonImpots.TabIndex = 1;
			this.buttonImpots.Text = "Impôt sur les revenus";
			this.buttonImpots.Click += new System.EventHandler(this.buttonImpots_Click);
			// 
			// MainEntryPointForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 144);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.buttonImpots,
						this.buttonEmprunts});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MainEntryPointForm";
			this.Text = "GTEG";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MainEntryPointForm());
		}

		// Adresse d'une page du serveur de publicité, lue dans le réglage AdServer.
		public static Uri DoURL(string page)
		{
			return new Uri(new Uri(ConfigurationManager.AppSettings["AdServer"]), page);
		}

		private void buttonEmprunts_Click(object sender, System.EventArgs e)
		{
			// Show returns at once, so each click opens another independent window alongside this
			// one.
			new FullVersionV3().Show();
		}

		private void buttonImpots_Click(object sender, System.EventArgs e)
		{
			new DeclarationRevenus().Show();
		}
	}
}
