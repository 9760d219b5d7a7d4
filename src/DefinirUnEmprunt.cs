/*
 * When OK is pressed, turns the loan fields into an HistoriqueEvents scenario. The annual rate is
 * made monthly and a constant payment is computed, then the debt, repayments, optional insurance
 * and optional fees are recorded on the scenario. The caller gets it through getCreditManager,
 * which stays null after a cancel and while input fails to parse.
 */
using System;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Demande les caractéristiques d'un emprunt et en fait un scénario (HistoriqueEvents).
	public class DefinirUnEmprunt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitre;
		private System.Windows.Forms.TextBox textBoxTitre;
		private System.Windows.Forms.Label labelMontant;
		private System.Windows.Forms.TextBox textBoxMontant;
		private System.Windows.Forms.Label labelTaux;
		private System.Windows.Forms.TextBox textBoxTaux;
		private System.Windows.Forms.Label labelNbEcheances;
		private System.Windows.Forms.TextBox textBoxNbEcheances;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.DateTimePicker datePremiereEcheance;
		private System.Windows.Forms.Label labelAssurance;
		private System.Windows.Forms.TextBox textBoxAssurance;
		private System.Windows.Forms.Label labelFrais;
		private System.Windows.Forms.TextBox textBoxFrais;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnnuler;

		private HistoriqueEvents creditManager = null;

		public DefinirUnEmprunt()
		{
			InitializeComponent();
			datePremiereEcheance.Value = DateTime.Today.AddMonths(1);
		}

		public HistoriqueEvents getCreditManager()
		{
			return creditManager;
		}

		public void Destruction()
		{
			Dispose();
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.labelTitre = new System.Windows.Forms.Label();
			this.textBoxTitre = new System.Windows.Forms.TextBox();
			this.labelMontant = new System.Windows.Forms.Label();
			this.textBoxMontant = new System.Windows.Forms.TextBox();
			this.labelTaux = new System.Windows.Forms.Label();
			this.textBoxTaux = new System.Windows.Forms.TextBox();
			this.labelNbEcheances = new System.Windows.Forms.Label();
			this.textBoxNbEcheances = new System.Windows.Forms.TextBox();
			this.labelDate = new System.Windows.Forms.Label();
			this.datePremiereEcheance = new System.Windows.Forms.DateTimePicker();
			this.labelAssurance = new System.Windows.Forms.Label();
			this.textBoxAssurance = new System.Windows.Forms.TextBox();
			this.labelFrais = new System.Windows.Forms.Label();
			this.textBoxFrais = new System.Windows.Forms.TextBox();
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
			this.labelTitre.Text = "Titre de l\'emprunt";
			// 
			// textBoxTitre
			// 
			this.textBoxTitre.Location = new System.Drawing.Point(224, 16);
			this.textBoxTitre.Name = "textBoxTitre";
			this.textBoxTitre.Size = new System.Drawing.Size(128, 20);
			this.textBoxTitre.TabIndex = 1;
			this.textBoxTitre.Text = "Emprunt";
			// 
			// labelMontant
			// 
			this.labelMontant.Location = new System.Drawing.Point(16, 48);
			this.labelMontant.Name = "labelMontant";
			this.labelMontant.Size = new System.Drawing.Size(200, 20);
			this.labelMontant.TabIndex = 2;
			this.labelMontant.Text = "Montant emprunté";
			// 
			// textBoxMontant
			// 
			this.textBoxMontant.Location = new System.Drawing.Point(224, 48);
			this.textBoxMontant.Name = "textBoxMontant";
			this.textBoxMontant.Size = new System.Drawing.Size(128, 20);
			this.textBoxMontant.TabIndex = 3;
			// 
			// labelTaux
			// 
			this.labelTaux.Location = new System.Drawing.Point(16, 80);
			this.labelTaux.Name = "labelTaux";
			this.labelTaux.Size = new System.Drawing.Size(200, 20);
			this.labelTaux.TabIndex = 4;
			this.labelTaux.Text = "Taux annuel (%)";
			// 
			// textBoxTaux
			// 
			this.textBoxTaux.Location = new System.Drawing.Point(224, 80);
			this.textBoxTaux.Name = "textBoxTaux";
			this.textBoxTaux.Size = new System.Drawing.Size(128, 20);
			this.textBoxTaux.TabIndex = 5;
			// 
			// labelNbEcheances
			// 
			this.labelNbEcheances.Location = new System.Drawing.Point(16, 112);
			this.labelNbEcheances.Name = "labelNbEcheances";
			this.labelNbEcheances.Size = new System.Drawing.Size(200, 20);
			this.labelNbEcheances.TabIndex = 6;
			this.labelNbEcheances.Text = "Nombre de mensualités";
			// 
			// textBoxNbEcheances
			// 
			this.textBoxNbEcheances.Location = new System.Drawing.Point(224, 112);
			this.textBoxNbEcheances.Name = "textBoxNbEcheances";
			this.textBoxNbEcheances.Size = new System.Drawing.Size(128, 20);
			this.textBoxNbEcheances.TabIndex = 7;
			// 
			// labelDate
			// 
			this.labelDate.Location = new System.Drawing.Point(16, 144);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new System.Drawing.Size(200, 20);
			this.labelDate.TabIndex = 8;
			this.labelDate.Text = "Date de la première mensualité";
			// 
			// datePremiereEcheance
			// 
			this.datePremiereEcheance.Location = new System.Drawing.Point(224, 144);
			this.datePremiereEcheance.Name = "datePremiereEcheance";
			this.datePremiereEcheance.Size = new System.Drawing.Size(128, 20);
			this.datePremiereEcheance.TabIndex = 9;
			this.datePremiereEcheance.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// labelAssurance
			// 
			this.labelAssurance.Location = new System.Drawing.Point(16, 176);
			this.labelAssurance.Name = "labelAssurance";
			this.labelAssurance.Size = new System.Drawing.Size(200, 20);
			this.labelAssurance.TabIndex = 10;
			this.labelAssurance.Text = "Assurance par mensualité";
			// 
			// textBoxAssurance
			// 
			this.textBoxAssurance.Location = new System.Drawing.Point(224, 176);
			this.textBoxAssurance.Name = "textBoxAssurance";
			this.textBoxAssurance.Size = new System.Drawing.Size(128, 20);
			this.textBoxAssurance.TabIndex = 11;
			this.textBoxAssurance.Text = "0";
			// 
			// labelFrais
			// 
			this.labelFrais.Location = new System.Drawing.Point(16, 208);
			this.labelFrais.Name = "labelFrais";
			this.labelFrais.Size = new System.Drawing.Size(200, 20);
			this.labelFrais.TabIndex = 12;
			this.labelFrais.Text = "Frais de dossier";
			// 
			// textBoxFrais
			// 
			this.textBoxFrais.Location = new System.Drawing.Point(224, 208);
			this.textBoxFrais.Name = "textBoxFrais";
			this.textBoxFrais.Size = new System.Drawing.Size(128, 20);
			this.textBoxFrais.TabIndex = 13;
			this.textBoxFrais.Text = "0";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(88, 248);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 32);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.Location = new System.Drawing.Point(192, 248);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(88, 32);
			this.buttonAnnuler.TabIndex = 15;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.Click += new System.EventHandler(this.buttonAnnuler_Click);
			// 
			// DefinirUnEmprunt
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(368, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.labelTitre,
						this.textBoxTitre,
						this.labelMontant,
						this.textBoxMontant,
						this.labelTaux,
						this.textBoxTaux,
						this.labelNbEcheances,
						this.textBoxNbEcheances,
						this.labelDate,
						this.datePremiereEcheance,
						this.labelAssurance,
						this.textBoxAssurance,
						this.labelFrais,
						this.textBoxFrais,
						this.buttonOK,
						this.buttonAnnuler});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DefinirUnEmprunt";
			this.Text = "Définir un nouvel emprunt";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				double montant = double.Parse(textBoxMontant.Text);
				// Converts the annual percentage to a monthly fraction: 6 gives 6 / 12 / 100 =
				// 0.005.
				double taux = double.Parse(textBoxTaux.Text) / 12.0 / 100.0;
				int n = int.Parse(textBoxNbEcheances.Text);
				double assurance = double.Parse(textBoxAssurance.Text);
				double frais = double.Parse(textBoxFrais.Text);
				// mensualité constante hors assurance
				double mensualite = (taux == 0.0) ? montant / n : montant * taux / (1.0 - Math.Pow(1.0 + taux, -n));
				// The payment above uses the annuity formula. For example, 12000 at 0.005 over 12
				// months gives about 1032.80; with a zero rate it falls back to 12000 / 12 = 1000.
				// It is rounded to cents before being recorded.
				HistoriqueEvents he = new HistoriqueEvents(datePremiereEcheance.Value.Date);
				he.SetTitle(textBoxTitre.Text);
				he.AjouteDette(0, montant, taux, "Emprunt");
				he.AjouteRemboursements(1, n, Math.Round(mensualite, 2));
				if (assurance != 0.0) he.AjouteFraisMensuels(1, assurance, "Assurance");
				if (frais != 0.0) he.AjoutePaiementPonctuel(0, frais, "Frais de dossier");
				creditManager = he;
				Close();
			}
			catch (FormatException)
			{
				// Any unparsable field ends up here; the form stays open and creditManager keeps
				// its earlier value.
				MessageBox.Show("Valeur incorrecte.");
			}
		}

		private void buttonAnnuler_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
