/*
 * Main window of the program: it creates loan schedules from a definition dialog, derives new ones
 * from a selected schedule by copying its HistoriqueEvents and appending a payment modulation or
 * an early partial repayment, and combines two schedules by addition or subtraction. Every
 * resulting Echeancier goes through AddEcheancier, which puts the same instance into three list
 * boxes. listbEch is the source for added events, and listbEch1 and listbEch2 are the left and
 * right operands of a combination.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization; 






namespace WinTEG_V3
{
	public class FullVersionV3 : System.Windows.Forms.Form, ParentMainProgInterface
	{
		private System.Windows.Forms.Button buttonInitEmprunt;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button bSoustraire;
		private System.Windows.Forms.Button bAjouter;
		public System.Windows.Forms.ListBox listbEch2;
		public System.Windows.Forms.ListBox listbEch1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button button2;
		public System.Windows.Forms.ListBox listbEch;
		private System.Windows.Forms.Button buttonRembPartiel;
		private System.Windows.Forms.Button buttonModulation;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FullVersionV3()
		{
			//
			// requis pour la prise en charge du concepteur
			//
			InitializeComponent();
			// The lists hold Echeancier objects, so DisplayMember makes each row show the item's
			// LongName.
			listbEch.DisplayMember = "LongName";
			listbEch1.DisplayMember = "LongName";
			listbEch2.DisplayMember = "LongName";
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullVersionV3));
		    this.buttonInitEmprunt = new System.Windows.Forms.Button();
		    this.groupBox1 = new System.Windows.Forms.GroupBox();
		    this.button1 = new System.Windows.Forms.Button();
		    this.bSoustraire = new System.Windows.Forms.Button();
		    this.bAjouter = new System.Windows.Forms.Button();
		    this.listbEch2 = new System.Windows.Forms.ListBox();
		    this.listbEch1 = new System.Windows.Forms.ListBox();
		    this.groupBox3 = new System.Windows.Forms.GroupBox();
		    this.button2 = new System.Windows.Forms.Button();
		    this.listbEch = new System.Windows.Forms.ListBox();
		    this.buttonRembPartiel = new System.Windows.Forms.Button();
		    this.buttonModulation = new System.Windows.Forms.Button();
		    this.groupBox2 = new System.Windows.Forms.GroupBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.groupBox1.SuspendLayout();
		    this.groupBox3.SuspendLayout();
		    this.groupBox2.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // buttonInitEmprunt
		    // 
		    this.buttonInitEmprunt.Location = new System.Drawing.Point(80, 32);
		    this.buttonInitEmprunt.Name = "buttonInitEmprunt";
		    this.buttonInitEmprunt.Size = new System.Drawing.Size(232, 40);
		    this.buttonInitEmprunt.TabIndex = 0;
		    this.buttonInitEmprunt.Text = "Définir un nouvel emprunt";
		    this.buttonInitEmprunt.Click += new System.EventHandler(this.buttonInitEmprunt_Click);
		    // 
		    // groupBox1
		    // 
		    this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonInitEmprunt,
            this.button1});
		    this.groupBox1.Location = new System.Drawing.Point(8, 96);
		    this.groupBox1.Name = "groupBox1";
		    this.groupBox1.Size = new System.Drawing.Size(384, 136);
		    this.groupBox1.TabIndex = 8;
		    this.groupBox1.TabStop = false;
		    this.groupBox1.Text = "Créer un nouvel échéancier";
		    // 
		    // button1
		    // 
		    this.button1.Enabled = false;
		    this.button1.Location = new System.Drawing.Point(80, 88);
		    this.button1.Name = "button1";
		    this.button1.Size = new System.Drawing.Size(232, 40);
		    this.button1.TabIndex = 7;
		    this.button1.Text = "Définir un nouveau placement";
		    this.button1.Click += new System.EventHandler(this.button1_Click);
		    // 
		    // bSoustraire
		    // 
		    this.bSoustraire.Location = new System.Drawing.Point(200, 88);
		    this.bSoustraire.Name = "bSoustraire";
		    this.bSoustraire.Size = new System.Drawing.Size(96, 32);
		    this.bSoustraire.TabIndex = 7;
		    this.bSoustraire.Text = "Soustraire";
		    this.bSoustraire.Click += new System.EventHandler(this.bSoustraire_Click);
		    // 
		    // bAjouter
		    // 
		    this.bAjouter.Location = new System.Drawing.Point(88, 88);
		    this.bAjouter.Name = "bAjouter";
		    this.bAjouter.Size = new System.Drawing.Size(96, 32);
		    this.bAjouter.TabIndex = 6;
		    this.bAjouter.Text = "Ajouter";
		    this.bAjouter.Click += new System.EventHandler(this.bAjouter_Click);
		    // 
		    // listbEch2
		    // 
		    this.listbEch2.Location = new System.Drawing.Point(208, 24);
		    this.listbEch2.Name = "listbEch2";
		    this.listbEch2.Size = new System.Drawing.Size(168, 56);
		    this.listbEch2.TabIndex = 5;
		    // 
		    // listbEch1
		    // 
		    this.listbEch1.Location = new System.Drawing.Point(8, 24);
		    this.listbEch1.Name = "listbEch1";
		    this.listbEch1.Size = new System.Drawing.Size(168, 56);
		    this.listbEch1.TabIndex = 4;
		    // 
		    // groupBox3
		    // 
		    this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bSoustraire,
            this.bAjouter,
            this.listbEch2,
            this.listbEch1});
		    this.groupBox3.Location = new System.Drawing.Point(8, 440);
		    this.groupBox3.Name = "groupBox3";
		    this.groupBox3.Size = new System.Drawing.Size(384, 136);
		    this.groupBox3.TabIndex = 10;
		    this.groupBox3.TabStop = false;
		    this.groupBox3.Text = "Combiner deux échéanciers";
		    // 
		    // button2
		    // 
		    this.button2.Enabled = false;
		    this.button2.Location = new System.Drawing.Point(272, 104);
		    this.button2.Name = "button2";
		    this.button2.Size = new System.Drawing.Size(104, 64);
		    this.button2.TabIndex = 10;
		    this.button2.Text = "Supprimer un évènement de l\'échéancier";
		    // 
		    // listbEch
		    // 
		    this.listbEch.Location = new System.Drawing.Point(8, 24);
		    this.listbEch.Name = "listbEch";
		    this.listbEch.Size = new System.Drawing.Size(368, 56);
		    this.listbEch.TabIndex = 9;
		    // 
		    // buttonRembPartiel
		    // 
		    this.buttonRembPartiel.Enabled = false;
		    this.buttonRembPartiel.Location = new System.Drawing.Point(8, 104);
		    this.buttonRembPartiel.Name = "buttonRembPartiel";
		    this.buttonRembPartiel.Size = new System.Drawing.Size(120, 64);
		    this.buttonRembPartiel.TabIndex = 6;
		    this.buttonRembPartiel.Text = "Simulez un remboursement partiel anticipé";
		    this.buttonRembPartiel.Click += new System.EventHandler(this.buttonRembPartiel_Click);
		    // 
		    // buttonModulation
		    // 
		    this.buttonModulation.Enabled = false;
		    this.buttonModulation.Location = new System.Drawing.Point(144, 104);
		    this.buttonModulation.Name = "buttonModulation";
		    this.buttonModulation.Size = new System.Drawing.Size(112, 64);
		    this.buttonModulation.TabIndex = 4;
		    this.buttonModulation.Text = "Simulez une modulation des mensualités";
		    this.buttonModulation.Click += new System.EventHandler(this.buttonModulation_Click);
		    // 
		    // groupBox2
		    // 
		    this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.button2,
            this.listbEch,
            this.buttonRembPartiel,
            this.buttonModulation});
		    this.groupBox2.Location = new System.Drawing.Point(8, 240);
		    this.groupBox2.Name = "groupBox2";
		    this.groupBox2.Size = new System.Drawing.Size(384, 192);
		    this.groupBox2.TabIndex = 9;
		    this.groupBox2.TabStop = false;
		    this.groupBox2.Text = "Ajouter des évènements à un échéancier";
		    // 
		    // label1
		    // 
		    this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label1.Location = new System.Drawing.Point(16, 8);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(984, 80);
		    this.label1.TabIndex = 1;
		    this.label1.Text = "Bienvenue dans GTEG";
		    this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // FullVersionV3
		    // 
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.ClientSize = new System.Drawing.Size(1014, 732);
		    this.Controls.AddRange(new System.Windows.Forms.Control[] {
		                this.groupBox3,
		                this.groupBox2,
		                this.groupBox1,
		                this.label1});
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
		    this.Name = "Main";
		    this.Text = "GTEG : Calculs pour les emprunts et placements";
		    this.groupBox1.ResumeLayout(false);
		    this.groupBox3.ResumeLayout(false);
		    this.groupBox2.ResumeLayout(false);
		    this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A null result from getCreditManager means the dialog defined no loan. The modulation and
		/// early-repayment buttons start disabled and are enabled only once a first schedule
		/// exists. Destruction is called on the dialog in both branches.
		/// </summary>
		private void buttonInitEmprunt_Click(object sender, System.EventArgs e)
		{
			DefinirUnEmprunt de = new DefinirUnEmprunt();
			de.ShowDialog();
			if (de.getCreditManager() == null)
			{
				MessageBox.Show("Pour étudier différent scénarios de remboursements et placements,\nil faut d'abord définir un emprunt.");
				de.Destruction();
			}
			else
			{

				createNewEcheancier(de.getCreditManager());
				buttonModulation.Enabled = true;
				buttonRembPartiel.Enabled = true;
				de.Destruction();
			}
		}



		/// <summary>
		/// Wraps a history in a new Echeancier whose parent is this form, then registers and shows
		/// it.
		/// </summary>
		public void createNewEcheancier(HistoriqueEvents e)
		{
			Echeancier echeancier = new Echeancier(this, e);
			AddEcheancier(echeancier);
		}

		/// <summary>
		/// The same instance goes into all three lists, so a selection in any of them yields that
		/// object. Show opens the schedule window modelessly, so several schedules can stay open
		/// alongside this form.
		/// </summary>
		private void AddEcheancier(Echeancier theEcheancier)
		{
			listbEch.BeginUpdate();
			listbEch.Items.Add(theEcheancier);
			listbEch.EndUpdate();
			listbEch1.BeginUpdate();
			listbEch1.Items.Add(theEcheancier);
			listbEch1.EndUpdate();
			listbEch2.BeginUpdate();
			listbEch2.Items.Add(theEcheancier);
			listbEch2.EndUpdate();
			theEcheancier.Show();
		}

	
		/// <summary>
		/// Counterpart of AddEcheancier: drops the schedule from all three lists so it can no
		/// longer be chosen as source or operand.
		/// </summary>
		public void removeReferenceEcheancier(Echeancier e)
		{
			listbEch.BeginUpdate();
			listbEch.Items.Remove(e);
			listbEch.EndUpdate();
			listbEch1.BeginUpdate();
			listbEch1.Items.Remove(e);
			listbEch1.EndUpdate();
			listbEch2.BeginUpdate();
			listbEch2.Items.Remove(e);
			listbEch2.EndUpdate();
		}



		/// <summary>
		/// The variation is typed as a percentage and divided by 100. Entering -10 at échéance 24
		/// stores -0.1, and on replay the payment from échéance 24 on becomes 90% of its previous
		/// value, e.g. 500 becomes 450.
		/// </summary>
		private void buttonModulation_Click(object sender, System.EventArgs e)
		{
			Echeancier theEcheancier =(Echeancier) listbEch.SelectedItem;
			if (theEcheancier==null)
			{
				MessageBox.Show("Il faut d'abord sélectionner un échéancier.");
			}
			else
			{
				ChoixModulation cr = new ChoixModulation(theEcheancier.LongName); cr.ShowDialog();
				if (cr.WasOk())
				{
					try
					{
                        // Both fields are parsed with the current culture. A bad value raises
                        // FormatException, which is caught below, and no schedule is created.
                        double variation = double.Parse(cr.getTextBoxVariation().Text) / 100.0;
						int ech = int.Parse(cr.getTextBoxEcheance().Text);
						// The event is added to a copy, so the selected schedule stays unchanged
						// and the result appears as an additional schedule.
						HistoriqueEvents lhe = theEcheancier.getHistorique().copy();
						if (cr.titleHasBeenChanged)  lhe.SetTitle(cr.textBox1.Text);
						lhe.AjouteModulation(ech,variation,"modulation des remboursements");
						createNewEcheancier(lhe);
					}
					catch(FormatException)
					{
						MessageBox.Show("Valeur incorrecte.");
					}
				}
				cr.Dispose();
			}
		}

		private void buttonRembPartiel_Click(object sender, System.EventArgs e)
		{
			Echeancier theEcheancier =(Echeancier) listbEch.SelectedItem;
			if ( theEcheancier==null)
			{
				MessageBox.Show("Il faut d'abord sélectionner un échéancier.");
			}
			else
			{
				ChoixRembAnticipe cr = new ChoixRembAnticipe(theEcheancier.LongName); 
				cr.ShowDialog();
				if (cr.ok)
				{
					// Records how far parsing got, so the catch block can name the failing field:
					// 0 échéance, 1 amount, 2 penalty rate.
					int quelParamètrePose = 0;
					try
					{
						int ech = int.Parse(cr.tboxEcheance.Text);
						quelParamètrePose = 1;
						// NumberStyles.Currency accepts a currency symbol and grouping separators
						// of the current culture.
						double montant = Double.Parse(cr.tboxMontant.Text, NumberStyles.Currency);
						quelParamètrePose = 2;
						// Entering 3 gives 0.03, so a 1000 repayment lowers the balance by 970 and
						// counts 30 as fees.
						double taux = Double.Parse(cr.tboxTauxPenalite.Text) / 100.0;
						HistoriqueEvents lhe = theEcheancier.getHistorique().copy();
						if (cr.titleHasBeenChanged)  lhe.SetTitle(cr.textBox1.Text);
						lhe.AjouteRemboursementAnticipe(ech,montant,taux);
						createNewEcheancier(lhe);
					}
					catch(FormatException)
					{
						if (quelParamètrePose==0) MessageBox.Show("Impossible de lire la valeur de l\'échéance.\nFormat incorrect.");
						if (quelParamètrePose==1) MessageBox.Show("Impossible de lire la valeur du montant.\nFormat incorrect.");
						if (quelParamètrePose==2) MessageBox.Show("Impossible de lire la valeur du taux de pénalité.\nFormat incorrect.");
					}
				}
				cr.Dispose();
			}
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
			Echeancier theEcheancier =(Echeancier) listbEch.SelectedItem;
			ChoixPlacementPonctuel cr = new ChoixPlacementPonctuel(theEcheancier.LongName);
			cr.ShowDialog();
			if (cr.ok)
			{
				try
				{
					int ech = int.Parse(cr.tboxEcheance.Text);
					double montant = Double.Parse(cr.tboxMontant.Text);
					double tauxFraisEntree = Double.Parse(cr.tboxTauxFraisEntree.Text) / 100.0;
					double taux = Double.Parse(cr.tboxRendement.Text) / 100.0;
					MessageBox.Show("Module non fonctionnel pour le moment");
				}
				catch(FormatException)
				{
					MessageBox.Show("Paramètres incorrects.");
				}
			}
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void bAjouter_Click(object sender, System.EventArgs e)
		{
			OperationBinaire(false);
		}

		private void bSoustraire_Click(object sender, System.EventArgs e)
		{
			OperationBinaire(true);
		}

		/// <summary>
		/// Shared by Ajouter and Soustraire. It needs a schedule selected on the left, then one on
		/// the right. The default title joins both LongNames with " + " or " - " and is replaced
		/// only when the dialog reports titleHasBeenSet. The operands, the subtract flag and the
		/// parsed échéance go to the combining Echeancier constructor, so no history is copied
		/// here.
		/// </summary>
		private void OperationBinaire(bool soustraire)
		{
			Echeancier e1 =(Echeancier) listbEch1.SelectedItem;
			if (e1==null)
			{
				MessageBox.Show("Il faut d'abord sélectionner un échéancier à gauche.");
			}
			else
			{
				Echeancier e2 =(Echeancier) listbEch2.SelectedItem;
				if (e2==null)
				{
					MessageBox.Show("Il faut d'abord sélectionner un échéancier à droite.");
				}
				else
				{
					string operateur = " + ";
					if (soustraire) operateur = " - ";
					string theNewShortName = e1.LongName + operateur + e2.LongName;
					ChoixOpeBinaire cr = new ChoixOpeBinaire(theNewShortName); cr.ShowDialog();
					// On cancel the dialog is disposed before the early return; the other path
					// disposes it at the end.
					if (!cr.ok) { cr.Dispose(); return; }
					try
					{
						int ech = int.Parse(cr.tboxEch2surEch1.Text);
						if (cr.titleHasBeenSet) theNewShortName = cr.textBox1.Text;
						Echeancier newE = new Echeancier(this,e1,e2,soustraire,ech,theNewShortName);
						AddEcheancier(newE);
					}
					catch(FormatException)
					{
						MessageBox.Show("Paramètre incorrect.");
					}
					cr.Dispose();
				}
			}
		}

		private void axWebBrowserRight_Enter(object sender, System.EventArgs e)
		{
		
		}




	}
}
