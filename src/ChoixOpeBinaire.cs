/*
 * Collects a title for the combined schedule and, as raw text, the left-hand instalment on which
 * instalment 0 of the right schedule lands. The caller reads the public boxes and the public ok
 * flag after closing; only OK sets that flag.
 */
using System;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Demande comment placer l'échéancier de droite sur celui de gauche pour les combiner.
	public class ChoixOpeBinaire : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitre;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelEch2surEch1;
		public System.Windows.Forms.TextBox tboxEch2surEch1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnnuler;

		public bool ok = false;
		public bool titleHasBeenSet = false;

		public ChoixOpeBinaire(string name)
		{
			InitializeComponent();
			textBox1.Text = name;
			// Cleared after the title is assigned in code, so that only a user edit counts as
			// setting it.
			titleHasBeenSet = false;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.labelTitre = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelEch2surEch1 = new System.Windows.Forms.Label();
			this.tboxEch2surEch1 = new System.Windows.Forms.TextBox();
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
			// labelEch2surEch1
			// 
			this.labelEch2surEch1.Location = new System.Drawing.Point(16, 48);
			this.labelEch2surEch1.Name = "labelEch2surEch1";
			this.labelEch2surEch1.Size = new System.Drawing.Size(200, 30);
			this.labelEch2surEch1.TabIndex = 2;
			this.labelEch2surEch1.Text = "Echéance de gauche où tombe l\'échéance 0 de droite";
			// 
			// tboxEch2surEch1
			// 
			this.tboxEch2surEch1.Location = new System.Drawing.Point(224, 48);
			this.tboxEch2surEch1.Name = "tboxEch2surEch1";
			this.tboxEch2surEch1.Size = new System.Drawing.Size(160, 20);
			this.tboxEch2surEch1.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 32);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.Location = new System.Drawing.Point(208, 88);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(88, 32);
			this.buttonAnnuler.TabIndex = 5;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.Click += new System.EventHandler(this.buttonAnnuler_Click);
			// 
			// ChoixOpeBinaire
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(400, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.labelTitre,
						this.textBox1,
						this.labelEch2surEch1,
						this.tboxEch2surEch1,
						this.buttonOK,
						this.buttonAnnuler});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChoixOpeBinaire";
			this.Text = "Combiner deux échéanciers";
			this.ResumeLayout(false);

		}
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			titleHasBeenSet = true;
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
