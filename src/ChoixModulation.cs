/*
 * Collects a title for the new schedule and, as raw unparsed text, the starting instalment and the
 * percentage change. After the form closes, the caller reads the boxes through the getters and
 * checks WasOk, which only the OK button, or Enter through AcceptButton, sets to true.
 */
using System;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Demande à partir de quelle échéance et de combien les mensualités changent.
	public class ChoixModulation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitre;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelEcheance;
		private System.Windows.Forms.TextBox textBoxEcheance;
		private System.Windows.Forms.Label labelVariation;
		private System.Windows.Forms.TextBox textBoxVariation;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnnuler;

		private bool ok = false;
		public bool titleHasBeenChanged = false;

		public ChoixModulation(string name)
		{
			InitializeComponent();
			textBox1.Text = name;
			// Reset after the title is assigned, because setting textBox1.Text above can raise
			// TextChanged, which would otherwise look like a user edit.
			titleHasBeenChanged = false;
		}

		public bool WasOk()
		{
			return ok;
		}

		public TextBox getTextBoxEcheance()
		{
			return textBoxEcheance;
		}

		public TextBox getTextBoxVariation()
		{
			return textBoxVariation;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.labelTitre = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelEcheance = new System.Windows.Forms.Label();
			this.textBoxEcheance = new System.Windows.Forms.TextBox();
			this.labelVariation = new System.Windows.Forms.Label();
			this.textBoxVariation = new System.Windows.Forms.TextBox();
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
			this.labelEcheance.Text = "A partir de l\'échéance";
			// 
			// textBoxEcheance
			// 
			this.textBoxEcheance.Location = new System.Drawing.Point(224, 48);
			this.textBoxEcheance.Name = "textBoxEcheance";
			this.textBoxEcheance.Size = new System.Drawing.Size(160, 20);
			this.textBoxEcheance.TabIndex = 3;
			// 
			// labelVariation
			// 
			this.labelVariation.Location = new System.Drawing.Point(16, 80);
			this.labelVariation.Name = "labelVariation";
			this.labelVariation.Size = new System.Drawing.Size(200, 20);
			this.labelVariation.TabIndex = 4;
			this.labelVariation.Text = "Variation des mensualités (%)";
			// 
			// textBoxVariation
			// 
			this.textBoxVariation.Location = new System.Drawing.Point(224, 80);
			this.textBoxVariation.Name = "textBoxVariation";
			this.textBoxVariation.Size = new System.Drawing.Size(160, 20);
			this.textBoxVariation.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 32);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.Location = new System.Drawing.Point(208, 120);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(88, 32);
			this.buttonAnnuler.TabIndex = 7;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.Click += new System.EventHandler(this.buttonAnnuler_Click);
			// 
			// ChoixModulation
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(400, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.labelTitre,
						this.textBox1,
						this.labelEcheance,
						this.textBoxEcheance,
						this.labelVariation,
						this.textBoxVariation,
						this.buttonOK,
						this.buttonAnnuler});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChoixModulation";
			this.Text = "Modulation des mensualités";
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
