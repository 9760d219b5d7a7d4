/*
 * A Windows Forms window that estimates income tax from three salary fields, a family situation, a
 * dependant count, deductible charges and tax reductions. The Leave event of every input, and a
 * selection change on either combo box, calls RefreshCalcul. It rereads every input, computes the
 * parts, the taxable income, the bracket tax from ImpotRevenus2005 and the final amount, then
 * rewrites the result box through AppendText. The constructor runs it once so the box is filled at
 * start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinTEG_V3 {
	public class DeclarationRevenus : System.Windows.Forms.Form {
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox ComboNbEnfants;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.RichTextBox resultBox;
        private NumBox salaires2;
        private NumBox salaires1;
        private NumBox salaires3;
        private NumBox boxCharges;
        private NumBox boxReductionImpots;
        private Label label1;
        private Label label2;

		protected override void Dispose( bool disposing ) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ComboNbEnfants = new System.Windows.Forms.ComboBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.resultBox = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.boxReductionImpots = new WinTEG_V3.NumBox();
            this.boxCharges = new WinTEG_V3.NumBox();
            this.salaires3 = new WinTEG_V3.NumBox();
            this.salaires1 = new WinTEG_V3.NumBox();
            this.salaires2 = new WinTEG_V3.NumBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Mariés ou liés par un PACS",
            "Veuf (ve)",
            "Célibataire ou divorcé(e)"});
            this.comboBox1.Location = new System.Drawing.Point(125, 30);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(203, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Leave += new System.EventHandler(this.RefreshCalcul);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.RefreshCalcul);
            // 
            // ComboNbEnfants
            // 
            this.ComboNbEnfants.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboNbEnfants.FormattingEnabled = true;
            this.ComboNbEnfants.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.ComboNbEnfants.Location = new System.Drawing.Point(248, 57);
            this.ComboNbEnfants.Name = "ComboNbEnfants";
            this.ComboNbEnfants.Size = new System.Drawing.Size(80, 21);
            this.ComboNbEnfants.TabIndex = 1;
            this.ComboNbEnfants.Leave += new System.EventHandler(this.RefreshCalcul);
            this.ComboNbEnfants.SelectedIndexChanged += new System.EventHandler(this.RefreshCalcul);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(334, 30);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(372, 361);
            this.webBrowser1.TabIndex = 16;
            // 
            // resultBox
            // 
            this.resultBox.Location = new System.Drawing.Point(39, 162);
            this.resultBox.Name = "resultBox";
            this.resultBox.ReadOnly = true;
            this.resultBox.Size = new System.Drawing.Size(289, 229);
            this.resultBox.TabIndex = 17;
            this.resultBox.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Nombre d\'enfants ou personnes à charge";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Situation";
            // 
            // boxReductionImpots
            // 
            this.boxReductionImpots.Location = new System.Drawing.Point(39, 136);
            this.boxReductionImpots.Name = "boxReductionImpots";
            this.boxReductionImpots.Size = new System.Drawing.Size(167, 20);
            this.boxReductionImpots.TabIndex = 6;
            this.boxReductionImpots.Text = "Réductions ou crédits d\'impôt";
            this.boxReductionImpots.Leave += new System.EventHandler(this.RefreshCalcul);
            // 
            // boxCharges
            // 
            this.boxCharges.Location = new System.Drawing.Point(39, 110);
            this.boxCharges.Name = "boxCharges";
            this.boxCharges.Size = new System.Drawing.Size(167, 20);
            this.boxCharges.TabIndex = 5;
            this.boxCharges.Text = "Charges déductibles";
            this.boxCharges.Leave += new System.EventHandler(this.RefreshCalcul);
            // 
            // salaires3
            // 
            this.salaires3.Location = new System.Drawing.Point(212, 84);
            this.salaires3.Name = "salaires3";
            this.salaires3.Size = new System.Drawing.Size(79, 20);
            this.salaires3.TabIndex = 4;
            this.salaires3.Text = "Salaires (autres)";
            this.salaires3.Leave += new System.EventHandler(this.RefreshCalcul);
            // 
            // salaires1
            // 
            this.salaires1.Location = new System.Drawing.Point(39, 84);
            this.salaires1.Name = "salaires1";
            this.salaires1.Size = new System.Drawing.Size(80, 20);
            this.salaires1.TabIndex = 2;
            this.salaires1.Text = "Salaires (vous)";
            this.salaires1.Leave += new System.EventHandler(this.RefreshCalcul);
            // 
            // salaires2
            // 
            this.salaires2.Location = new System.Drawing.Point(125, 84);
            this.salaires2.Name = "salaires2";
            this.salaires2.Size = new System.Drawing.Size(81, 20);
            this.salaires2.TabIndex = 3;
            this.salaires2.Text = "Salaires (conjoint)";
            this.salaires2.Leave += new System.EventHandler(this.RefreshCalcul);
            // 
            // DeclarationRevenus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.boxReductionImpots);
            this.Controls.Add(this.boxCharges);
            this.Controls.Add(this.salaires3);
            this.Controls.Add(this.salaires1);
            this.Controls.Add(this.salaires2);
            this.Controls.Add(this.resultBox);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.ComboNbEnfants);
            this.Controls.Add(this.comboBox1);
            this.Name = "DeclarationRevenus";
            this.Text = "Déclaration des revenus";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;

		public DeclarationRevenus() {
			InitializeComponent();

            ToolTip tip = new ToolTip();
            tip.SetToolTip(salaires1, "Traitements et salaires");
            tip.SetToolTip(salaires2, "Traitements et salaires");
            tip.SetToolTip(salaires3, "Traitements et salaires");
            tip.SetToolTip(comboBox1, "Situation de famille");
            tip.SetToolTip(ComboNbEnfants, "Nombres d'enfants ou de personnes à charge");
            tip.SetToolTip(boxCharges, "Charges à déduire des revenus");
            tip.SetToolTip(boxReductionImpots, "Réductions d'impôts");

            webBrowser1.Url = MainEntryPointForm.DoURL("ad_impots.php");

            RefreshCalcul(null, null);
		}

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picks the bracket by income per part, m = r / n, then applies rate and per-part offset
        /// to the whole income and floors it. Example: n = 1, r = 10000 gives m = 10000, third
        /// bracket, 1914 - 1369.48 = 544.52, floored to 544.
        /// </summary>
        public static double ImpotRevenus2005(double n, double r) {
            double m = r / n;
            if (m <= 4412) return Math.Floor(0.0);

            if (m <= 8677) return Math.Floor(r * 0.0683 - 301.34 * n);
            if (m <= 15274) return Math.Floor(r * 0.1914 - 1369.48 * n);
            if (m <= 24731) return Math.Floor(r * 0.2826 - 2762.47 * n);
            if (m <= 40241) return Math.Floor(r * 0.3738 - 5017.93 * n);
            if (m <= 49624) return Math.Floor(r * 0.4262 - 7126.56 * n);
            return Math.Floor(r * 0.4809 - 9841.00 * n);
        }

		/// <summary>
		/// Measures TextLength before and after appending so only the new text gets the colour.
		/// </summary>
		public void AppendText(Color color, string text) {
            int start = resultBox.TextLength;
            resultBox.AppendText(text);
            int end = resultBox.TextLength;

            // Textbox may transform chars, so (end-start) != text.Length
            resultBox.Select(start, end - start);
            {
                resultBox.SelectionColor = color;
            }
            resultBox.SelectionLength = 0; // clear
        }

		private void RefreshCalcul(object sender, EventArgs e) {
            double s = 0;
            // Unparsable text, such as empty input or a NumBox's initial caption, counts as zero.
            try { s += (int.Parse(salaires1.Text)); } catch (Exception _ex) { }
            try { s += (int.Parse(salaires2.Text)); } catch (Exception _ex) { }
            try { s += (int.Parse(salaires3.Text)); } catch (Exception _ex) { }

            int enfants = 0;
            try { enfants = int.Parse( ComboNbEnfants.Text ); } catch (Exception _ex) { }
			
            bool maries = false;
			// With no selection SelectedIndex is -1, which counts as not married.
			try { maries = ( comboBox1.SelectedIndex == 0 ); } catch ( Exception _ex ) {}

            double nParts = (maries ? 2 : 1);
            // Adds parts per dependant count; 0 or any value outside 1 to 5 adds nothing. Example:
            // married with 3 children gives 2 + 2 = 4 parts.
            switch (enfants) {
                case 1: nParts += 0.5; break;
                case 2: nParts += 1.0; break;
                case 3: nParts += 2.0; break;
                case 4: nParts += 3.0; break;
                case 5: nParts += 4.0; break;
            }
            // Cleared first so each refresh replaces, rather than extends, the previous report.
            resultBox.Text = "";
            AppendText(Color.Empty, "Nombre de parts : " + nParts + "\n");

            // Keeps 0.8 × 0.9 = 0.72 of total salaries; 30000 becomes 21600.
            double revNetGlob = (s * 0.8) * 0.90;
            AppendText(Color.Empty, "Revenu Brut Global : " + (revNetGlob) + "\n");
			AppendText(Color.Empty, " (après déductions de 10% et 20%)\n");
			double charges = 0;
			try {
				// The charges line appears only when parsing succeeds; otherwise charges stay 0.
				charges = int.Parse( boxCharges.Text );
                AppendText(Color.Empty, "Charges à déduire : " + (charges) + "\n");
			} catch ( Exception ) {}
            
            // May go negative; the bracket function then returns 0 since m ≤ 4412.
            double revNetImp = revNetGlob - charges;
            AppendText(Color.Blue, "Revenu Net Imposable : " + (revNetImp) + "\n");

            double impot = ImpotRevenus2005(nParts, revNetImp);
            AppendText(Color.Empty, "Impôt résultant du barême : " + (impot) + "\n");

            double reduction = 0;
			try {
				reduction = int.Parse( boxReductionImpots.Text );
				AppendText(Color.Empty, "Réduction d'impôt : " + (reduction) + "\n");
			} catch ( Exception ) {}

            
            double finImp = impot - reduction;
            // Subtracted only when the tax is strictly above 20, so 544 becomes 524 while 15 stays
            // 15.
            double reductionTeledeclaration = 20;
            if (finImp > reductionTeledeclaration) {
                AppendText(Color.Empty, "Réduction de "+reductionTeledeclaration+" euros pour télédéclaration et télépaiment"+ "\n");
                finImp = finImp - reductionTeledeclaration;
            }
            AppendText(Color.Red, "Impôts sur les revenus : " + (finImp) + "\n");
		}
	}
}
