/*
 * Shows a read-only grid bound to the TableauEcheances table of a DataSet. The DataSet comes
 * either from playing a scenario or from merging the tables of two open windows. A merge clones
 * only the schema of the first DataSet, then folds in rows from both sources by DateID, so that
 * table needs DateID as its primary key for Rows.Find. On close, the window asks its parent to
 * drop its reference.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WinTEG_V3
{
	// Fenêtre qui montre le tableau des échéances d'un scénario, ou de la combinaison de deux échéanciers.
	public class Echeancier : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView gridEcheances;

		private ParentMainProgInterface parent;
		private HistoriqueEvents historique = null;
		private DataSet dataSet;
		private string longName;

		public Echeancier(ParentMainProgInterface parent, HistoriqueEvents he)
		{
			this.parent = parent;
			historique = he;
			dataSet = he.Play();
			longName = he.GetTitle();
			// Must run after dataSet and longName are set, since InitializeComponent binds the
			// grid to the table and uses longName as the caption.
			InitializeComponent();
		}

		// L'échéance k de e2 tombe sur l'échéance ech + k de e1 ; les montants s'ajoutent, ou se soustraient.
		public Echeancier(ParentMainProgInterface parent, Echeancier e1, Echeancier e2, bool soustraire, int ech, string longName)
		{
			this.parent = parent;
			this.longName = longName;
			dataSet = e1.getDataSet().Clone();
			DataTable table = dataSet.Tables["TableauEcheances"];
			AjouteEcheances(table, e1.getDataSet().Tables["TableauEcheances"], 0, 1.0);
			AjouteEcheances(table, e2.getDataSet().Tables["TableauEcheances"], ech, soustraire ? -1.0 : 1.0);
			InitializeComponent();
		}

		private static void AjouteEcheances(DataTable table, DataTable source, int decalage, double signe)
		{
			string[] montants = { "Montant payé", "Montant reçu", "dont frais", "Reste dû" };
			foreach (DataRow r in source.Rows)
			{
				int id = (int) r["DateID"] + decalage;
				DataRow row = table.Rows.Find(id);
				if (row == null)
				{
					row = table.NewRow();
					row["DateID"] = id;
					row["Date"] = r["Date"];
					table.Rows.Add(row);
				}
				foreach (string m in montants)
				{
					double avant = (row[m] == DBNull.Value) ? 0.0 : (double) row[m];
					double valeur = (r[m] == DBNull.Value) ? 0.0 : (double) r[m];
					// With signe -1, a row holding 500 minus a source value of 120 gives 380;
					// blank cells count as 0, and each sum is rounded to cents.
					row[m] = Math.Round(avant + signe * valeur, 2);
				}
				row["Notes"] = row["Notes"].ToString() + r["Notes"];
			}
		}

		public string LongName
		{
			get { return longName; }
		}

		public HistoriqueEvents getHistorique()
		{
			return historique;
		}

		public DataSet getDataSet()
		{
			return dataSet;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.gridEcheances = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.gridEcheances)).BeginInit();
			this.SuspendLayout();
			// 
			// gridEcheances
			// 
			this.gridEcheances.AllowUserToAddRows = false;
			this.gridEcheances.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.gridEcheances.DataSource = this.dataSet.Tables["TableauEcheances"];
			this.gridEcheances.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridEcheances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEcheances.Name = "gridEcheances";
			this.gridEcheances.ReadOnly = true;
			this.gridEcheances.TabIndex = 0;
			// 
			// Echeancier
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 500);
			this.Controls.Add(this.gridEcheances);
			this.Name = "Echeancier";
			this.Text = this.longName;
			this.Closed += new System.EventHandler(this.Echeancier_Closed);
			((System.ComponentModel.ISupportInitialize)(this.gridEcheances)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Echeancier_Closed(object sender, System.EventArgs e)
		{
			parent.removeReferenceEcheancier(this);
		}
	}
}
