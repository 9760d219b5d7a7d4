/*
 * Collects a new schedule title together with the instalment, repaid amount and penalty rate of an
 * early repayment, all as unparsed text. The caller reads the public boxes after closing and acts
 * only if ok is true, which the OK button alone sets.
 */
using System;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Demande l'échéance, le montant et la pénalité d'un remboursement partiel anticipé.
	public class ChoixRembAnticipe : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitre;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelEcheance;
		public System.Windows.Forms.TextBox tboxEcheance;
		private System.Windows.Forms.Label labelMontant;
		public System.Windows.Forms.TextBox tboxMontant;
		private System.Windows.Forms.Label labelTauxPenalite;
		public System.Windows.Forms.TextBox tboxTauxPenalite;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnnuler;

		public bool ok = false;
		public bool titleHasBeenChanged = false;

		public ChoixRembAnticipe(string name)
		{
			InitializeComponent();
			textBox1.Text = name;
			// Reset here because assigning the default title above can raise TextChanged, which
			// would otherwise look like a user edit.
			titleHasBeenChanged = false;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.labelTitre = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelEcheance = new System.Windows.Forms.Label();
			this.tboxEcheance = new System.Windows.Forms.TextBox();
			this.labelMontant = new System.Windows.Forms.Label();
			this.tboxMontant = new System.Windows.Forms.TextBox();
			this.labelTauxPenalite = new System.Windows.Forms.Label();
			this.tboxTauxPenalite = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitre
			// 
			this.labelTitre.Location = new System.Drawing.Point(16, 16);
			this.labelTitre.Name = "labelTitre";
			this.labelTitre.Size = new System.Drawing.Size(200, 20);
			this.labelTitre.TabIndex = 0;
			this.labelTitre.Text = "Titre du nouvel échéancier";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(224, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// labelEcheance
			// 
			this.labelEcheance.Location = new System.Drawing.Point(16, 48);
			this.labelEcheance.Name = "labelEcheance";
			this.labelEcheance.Size = new System.Drawing.Size(200, 20);
			this.labelEcheance.TabIndex = 2;
			this.labelEcheance.Text = "Echéance";
			// 
			// tboxEcheance
			// 
			this.tboxEcheance.Location = new System.Drawing.Point(224, 48);
			this.tboxEcheance.Name = "tboxEcheance";
			this.tboxEcheance.Size = new System.Drawing.Size(160, 20);
			this.tboxEcheance.TabIndex = 3;
			// 
			// labelMontant
			// 
			this.labelMontant.Location = new System.Drawing.Point(16, 80);
			this.labelMontant.Name = "labelMontant";
			this.labelMontant.Size = new System.Drawing.Size(200, 20);
			this.labelMontant.TabIndex = 4;
			this.labelMontant.Text = "Montant remboursé";
			// 
			// tboxMontant
			// 
			this.tboxMontant.Location = new System.Drawing.Point(224, 80);
			this.tboxMontant.Name = "tboxMontant";
			this.tboxMontant.Size = new System.Drawing.Size(160, 20);
			this.tboxMontant.TabIndex = 5;
			// 
			// labelTauxPenalite
			// 
			this.labelTauxPenalite.Location = new System.Drawing.Point(16, 112);
			this.labelTauxPenalite.Name = "labelTauxPenalite";
			this.labelTauxPenalite.Size = new System.Drawing.Size(200, 20);
			this.labelTauxPenalite.TabIndex = 6;
			this.labelTauxPenalite.Text = "Taux de pénalité (%)";
			// 
			// tboxTauxPenalite
			// 
			this.tboxTauxPenalite.Location = new System.Drawing.Point(224, 112);
			this.tboxTauxPenalite.Name = "tboxTauxPenalite";
			this.tboxTauxPenalite.Size = new System.Drawing.Size(160, 20);
			this.tboxTauxPenalite.TabIndex = 7;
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
			// ChoixRembAnticipe
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.labelTitre,
						this.textBox1,
						this.labelEcheance,
						this.tboxEcheance,
						this.labelMontant,
						this.tboxMontant,
						this.labelTauxPenalite,
						this.tboxTauxPenalite,
						this.buttonOK,
						this.buttonAnnuler});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChoixRembAnticipe";
			this.Text = "Remboursement partiel anticipé";
			this.ResumeLayout(false);

		}
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			titleHasBeenChanged = true;
		}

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
