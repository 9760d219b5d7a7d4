/*
 * Collects the instalment, amount, entry-fee rate and annual yield as unparsed text in public
 * boxes. The ok flag becomes true only through OK or Enter; Escape, Annuler or closing the window
 * leave it false.
 */
using System;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Demande les paramètres d'un placement ponctuel (module pas encore en service).
	public class ChoixPlacementPonctuel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelEcheance;
		public System.Windows.Forms.TextBox tboxEcheance;
		private System.Windows.Forms.Label labelMontant;
		public System.Windows.Forms.TextBox tboxMontant;
		private System.Windows.Forms.Label labelTauxFraisEntree;
		public System.Windows.Forms.TextBox tboxTauxFraisEntree;
		private System.Windows.Forms.Label labelRendement;
		public System.Windows.Forms.TextBox tboxRendement;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnnuler;

		public bool ok = false;

		public ChoixPlacementPonctuel(string name)
		{
			InitializeComponent();
			// Must come after InitializeComponent, which sets the base caption. For example, the
			// name "Crédit" gives "Placement ponctuel : Crédit".
			Text = Text + " : " + name;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.labelEcheance = new System.Windows.Forms.Label();
			this.tboxEcheance = new System.Windows.Forms.TextBox();
			this.labelMontant = new System.Windows.Forms.Label();
			this.tboxMontant = new System.Windows.Forms.TextBox();
			this.labelTauxFraisEntree = new System.Windows.Forms.Label();
			this.tboxTauxFraisEntree = new System.Windows.Forms.TextBox();
			this.labelRendement = new System.Windows.Forms.Label();
			this.tboxRendement = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelEcheance
			// 
			this.labelEcheance.Location = new System.Drawing.Point(16, 16);
			this.labelEcheance.Name = "labelEcheance";
			this.labelEcheance.Size = new System.Drawing.Size(200, 20);
			this.labelEcheance.TabIndex = 0;
			this.labelEcheance.Text = "Echéance";
			// 
			// tboxEcheance
			// 
			this.tboxEcheance.Location = new System.Drawing.Point(224, 16);
			this.tboxEcheance.Name = "tboxEcheance";
			this.tboxEcheance.Size = new System.Drawing.Size(160, 20);
			this.tboxEcheance.TabIndex = 1;
			// 
			// labelMontant
			// 
			this.labelMontant.Location = new System.Drawing.Point(16, 48);
			this.labelMontant.Name = "labelMontant";
			this.labelMontant.Size = new System.Drawing.Size(200, 20);
			this.labelMontant.TabIndex = 2;
			this.labelMontant.Text = "Montant placé";
			// 
			// tboxMontant
			// 
			this.tboxMontant.Location = new System.Drawing.Point(224, 48);
			this.tboxMontant.Name = "tboxMontant";
			this.tboxMontant.Size = new System.Drawing.Size(160, 20);
			this.tboxMontant.TabIndex = 3;
			// 
			// labelTauxFraisEntree
			// 
			this.labelTauxFraisEntree.Location = new System.Drawing.Point(16, 80);
			this.labelTauxFraisEntree.Name = "labelTauxFraisEntree";
			this.labelTauxFraisEntree.Size = new System.Drawing.Size(200, 20);
			this.labelTauxFraisEntree.TabIndex = 4;
			this.labelTauxFraisEntree.Text = "Frais d\'entrée (%)";
			// 
			// tboxTauxFraisEntree
			// 
			this.tboxTauxFraisEntree.Location = new System.Drawing.Point(224, 80);
			this.tboxTauxFraisEntree.Name = "tboxTauxFraisEntree";
			this.tboxTauxFraisEntree.Size = new System.Drawing.Size(160, 20);
			this.tboxTauxFraisEntree.TabIndex = 5;
			// 
			// labelRendement
			// 
			this.labelRendement.Location = new System.Drawing.Point(16, 112);
			this.labelRendement.Name = "labelRendement";
			this.labelRendement.Size = new System.Drawing.Size(200, 20);
			this.labelRendement.TabIndex = 6;
			this.labelRendement.Text = "Rendement annuel (%)";
			// 
			// tboxRendement
			// 
			this.tboxRendement.Location = new System.Drawing.Point(224, 112);
			this.tboxRendement.Name = "tboxRendement";
			this.tboxRendement.Size = new System.Drawing.Size(160, 20);
			this.tboxRendement.TabIndex = 7;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 152);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 32);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.Location = new System.Drawing.Point(208, 152);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(88, 32);
			this.buttonAnnuler.TabIndex = 9;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.Click += new System.EventHandler(this.buttonAnnuler_Click);
			// 
			// ChoixPlacementPonctuel
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.labelEcheance,
						this.tboxEcheance,
						this.labelMontant,
						this.tboxMontant,
						this.labelTauxFraisEntree,
						this.tboxTauxFraisEntree,
						this.labelRendement,
						this.tboxRendement,
						this.buttonOK,
						this.buttonAnnuler});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChoixPlacementPonctuel";
			this.Text = "Placement ponctuel";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ok = true;
			Close();
		}

		private void buttonAnnuler_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
