/*
 * Stores a loan scenario as an XML document: a root ScénarioOptimCrédit holding a reference date
 * and event elements keyed by échéance number. A scenario starts from a reference date, a file or
 * copy(). The Ajoute* methods append events, and Play replays them échéance by échéance into the
 * TableauEcheances table. Events are only appended, so a variant is made by copying and adding to
 * the copy. The static helpers read figures back from the table an Echeancier returns from
 * getDataSet.
 */
using System;
using System.Xml;
using System.Data;
using System.Globalization;

namespace WinTEG_V3
{
	
	// manages the credit from its realization to amortizing to the user input of
    // optional payments or placements

	public class HistoriqueEvents
	{	
		public XmlDocument theScenario = null;



		private HistoriqueEvents() {}

		/// <summary>
		/// ImportNode with deep set to true clones the whole root tree into a new document, so
		/// events added to the copy do not reach this scenario.
		/// </summary>
		public HistoriqueEvents copy()
		{
			HistoriqueEvents HE = new HistoriqueEvents();
			HE.theScenario = new XmlDocument();
			HE.theScenario.AppendChild(HE.theScenario.ImportNode(theScenario.DocumentElement,true));
			return HE;
		}

		public HistoriqueEvents(string filename)
		{
			theScenario = new XmlDocument();
			// With no resolver, external DTDs or entities referenced by the file are not fetched.
			theScenario.XmlResolver = null;
			theScenario.Load(filename);
		}

		/// <summary>
		/// The long date uses the current culture for display. The short date uses "d" with the
		/// invariant culture, and getDatePremiereEcheance parses it back with that same culture, so
		/// the value reads back the same under any user locale.
		/// </summary>
		public HistoriqueEvents(DateTime referenceDateEch1)
		{
			theScenario = new XmlDocument();
			XmlElement elem = theScenario.CreateElement("ScénarioOptimCrédit");
			theScenario.AppendChild(elem);
			XmlElement dateRef = theScenario.CreateElement("DateRéférence");
			dateRef.SetAttribute("DateEchéanceZéro",referenceDateEch1.ToLongDateString());
			dateRef.SetAttribute("ShortDateEchéanceZéro",referenceDateEch1.ToString("d",CultureInfo.InvariantCulture));
			theScenario.DocumentElement.AppendChild(dateRef);
		}


		public DateTime getDatePremiereEcheance()
		{
			XmlNodeList xnl = theScenario.GetElementsByTagName("DateRéférence");
			// Falls back to the current time unless there is exactly one DateRéférence element.
			if (xnl.Count != 1) return DateTime.Now;
			XmlElement xe = (XmlElement) xnl.Item(0);
			string theDate = xe.GetAttribute("ShortDateEchéanceZéro");
			return DateTime.Parse(theDate,CultureInfo.InvariantCulture);
		}



		public static double getPremiereMensualiteHorsAssurance(Echeancier e)
		{
			DataTable table = e.getDataSet().Tables["TableauEcheances"];
			// Row 0 is échéance 0, where the debt is recorded. Row 1's amount paid minus fees
			// gives the first regular payment.
			DataRow row = table.Rows[1]; // skip the first (remboursement 0)
			return (((double) row["Montant payé"]) - ((double) row["dont frais"]));
		}
	

		public static int getEcheanceMax(Echeancier e)
		{
			DataTable table = e.getDataSet().Tables["TableauEcheances"];
			// Play numbers rows consecutively from 0, so for rows 0 to 240 this returns 240.
			return table.Rows.Count - 1;
		}
		
		///////////////////////////////
		// construction of data 
		///////////////////////////////
		private static DataSet newEcheancierResultTable()
		{
			DataSet EcheancierDataSet = new DataSet("EcheancierDataSet");
			DataTable TableauEcheances = new DataTable("TableauEcheances");

			TableauEcheances.Columns.Add(new DataColumn("Date", typeof(DateTime)));			
			TableauEcheances.Columns.Add(new DataColumn("DateID", typeof(int)));
			// DateID is unique and the primary key, so adding two rows with one échéance number
			// would throw.
			TableauEcheances.Columns["DateID"].Unique = true ;// Define the DateID column as unique.
			TableauEcheances.Columns.Add(new DataColumn("Montant payé", typeof(double)));
			TableauEcheances.Columns.Add(new DataColumn("Montant reçu", typeof(double)));			
			TableauEcheances.Columns.Add(new DataColumn("Notes", typeof(string)));
			TableauEcheances.Columns.Add(new DataColumn("dont Intérêts", typeof(string)));
			TableauEcheances.Columns.Add(new DataColumn("dont frais", typeof(double)));			
			TableauEcheances.Columns.Add(new DataColumn("Reste dû", typeof(double)));									
														
			EcheancierDataSet.Tables.Add(TableauEcheances);

			DataColumn[] pk = new DataColumn[1];
			pk[0] = TableauEcheances.Columns["DateID"] ;// Define the DateID column as primary key.
			TableauEcheances.PrimaryKey = pk ;
			return EcheancierDataSet;
		}


		public DataSet Play()
		{
			// Each call first saves the scenario to this fixed file name in the working directory,
			// overwriting the previous file.
			this.Write("_optimcredit_current_internal_data.xml");
			double ResteDu = 0.0;
			int Numero = 0;
			DataSet EcheancierDataSet = newEcheancierResultTable();
			DataTable TableauEcheances = EcheancierDataSet.Tables["TableauEcheances"];
			DateTime DateEcheance = getDatePremiereEcheance();
			// Starting one month early dates row 0 a month before the reference date and row 1 on
			// it.
			DateEcheance = DateEcheance.AddMonths(-1);

			bool Fini = false;	
			
			//Valeurs par default
			int DerniereEcheance = 999;		
			// The rate, payment and monthly fees carry over between iterations until a later
			// element replaces them. The limit of 999 holds until a RemboursementsDuCrédit element
			// supplies its last échéance.
			double TauxEmprunte = 0.0;
			double FraisSupplGlobaux = 0.0;
			double RemboursMensuel = 0.0;
			
			while (!Fini)
			{
				double TotalDonne = 0.0;
				double TotalRecu = 0.0;
				double TotalFrais = 0.0;
				// Interest uses the balance already grown by the previous iteration's rate: 1000
				// at 0.01 grows to 1010, giving 10.10 here.
				double Part_de_cet_echeance_qui_sont_les_interets = ResteDu * TauxEmprunte;
				string Observations = "";
				

				// Every Frais element at this échéance is summed. A positive amount is paid and
				// counted as fees; a negative one is received, so -200 adds 200 to Montant reçu.
				XmlNodeList fr = theScenario.SelectNodes("/ScénarioOptimCrédit/Frais[@Echéance='" + Numero + "']" );
				for (int i=0 ; i < fr.Count ; i++)
				{
					XmlElement Element = (XmlElement) fr.Item(i);
					double Montant = double.Parse(Element.GetAttribute("Montant"),CultureInfo.InvariantCulture);
					if (Montant > 0.0)
					{
						TotalDonne += Montant;						
						TotalFrais += Montant;
					}
					else TotalRecu -= Montant;					
					string Notice = Element.GetAttribute("Info");
					if (Notice!=null) Observations += Notice + "\n";		
				}
																			
				// For debt, modulation, payments and monthly fees, only the first matching element
				// per échéance is used. Debts add to the balance, and the latest rate replaces the
				// earlier one.
				XmlNode DetteNode = theScenario.SelectSingleNode("/ScénarioOptimCrédit/DetteDuCrédit[@Echéance='" + Numero + "']" );
				if (DetteNode!=null)
				{
					XmlElement Dette1 = (XmlElement) DetteNode;
					double MontantDette = double.Parse(Dette1.GetAttribute("Montant"),CultureInfo.InvariantCulture);
					double TauxParEcheance = double.Parse(Dette1.GetAttribute("TauxParEchéance"),CultureInfo.InvariantCulture);
					ResteDu += MontantDette;
					TauxEmprunte = TauxParEcheance;
					Observations += Dette1.GetAttribute("Info") + "\n";
				}

				// The modulation is applied before the payment lookup, so a RemboursementsDuCrédit
				// element at the same échéance overrides it. A rate of -0.1 turns 100 into 90.
				XmlNode ModulationNode = theScenario.SelectSingleNode("/ScénarioOptimCrédit/ModulationDesMensualités[@EchéanceDeDébut='" + Numero + "']" );
				if (ModulationNode!=null)
				{
					XmlElement Modul1 = (XmlElement) ModulationNode;
					double Modulation = double.Parse(Modul1.GetAttribute("TauxDeModulation"),CultureInfo.InvariantCulture);
					RemboursMensuel *= (1.0+Modulation); 
					Observations += Modul1.GetAttribute("Info") + "\n";
				}

				XmlNode RembsNode = theScenario.SelectSingleNode("/ScénarioOptimCrédit/RemboursementsDuCrédit[@PremièreEchéance='" + Numero + "']" );
						
				if (RembsNode!=null)
				{
					XmlElement Remboursement = (XmlElement) RembsNode;
					DerniereEcheance = int.Parse(Remboursement.GetAttribute("DernièreEchéance"));
					RemboursMensuel = double.Parse(Remboursement.GetAttribute("MontantMensualité"),CultureInfo.InvariantCulture);
					// The english flag of AdwareV3 selects the note's language. Amounts use the
					// current culture's currency format.
					if (AdwareV3.english)  Observations += "monthly payments " + String.Format(CultureInfo.CurrentCulture,"{0:c}", RemboursMensuel) + "\n";
					else Observations += "remboursements de " + String.Format(CultureInfo.CurrentCulture,"{0:c}",RemboursMensuel) + " par échéance\n";
				}
				TotalDonne += RemboursMensuel;
				ResteDu -= RemboursMensuel;

				XmlNode FraisSupplNode = theScenario.SelectSingleNode("/ScénarioOptimCrédit/FraisParEchéance[@EchéanceDébut='" + Numero + "']" );
						
				if (FraisSupplNode!=null)
				{											
					XmlElement FraisSuppl = (XmlElement) FraisSupplNode;
					FraisSupplGlobaux = double.Parse(FraisSuppl.GetAttribute("Montant"),CultureInfo.InvariantCulture);
					Observations += FraisSuppl.GetAttribute("Info");	
				}
				TotalDonne += FraisSupplGlobaux;
				TotalFrais += FraisSupplGlobaux;
						  
						

				// Each early repayment is paid in full, but only the part left after the penalty
				// reduces the balance: 1000 at 0.03 adds 1000 paid and 30 fees, and lowers the
				// balance by 970.
				fr = theScenario.SelectNodes("/ScénarioOptimCrédit/RemboursementPartielAnticipé[@Echéance='" + Numero + "']" ); 
				for (int i=0 ; i < fr.Count ; i++)
				{
					XmlElement Element = (XmlElement) fr.Item(i);
					double Montant = double.Parse(Element.GetAttribute("Montant"),CultureInfo.InvariantCulture);
					double PenalTaux = double.Parse(Element.GetAttribute("TauxDePénalité"),CultureInfo.InvariantCulture);
					TotalDonne += Montant;
					TotalFrais += Montant * PenalTaux;					
					ResteDu -= Montant * (1.0 - PenalTaux);
					if (AdwareV3.english) Observations += "One-time payment of " + 
							   String.Format(CultureInfo.CurrentCulture,"{0:c}", Montant) +
							   " minus " + (PenalTaux * 100.0) +
							   " percent fees\n";
					else Observations += "Remboursement partiel anticipé de " + String.Format(CultureInfo.CurrentCulture,"{0:c}",Montant) +
										    " réduit par " + (PenalTaux * 100.0) + "% de pénalité\n";
				}
				
				

				// Closing step. A negative balance is an overpayment and is subtracted from this
				// payment: a balance of -40 after a 100 payment leaves 60. At DerniereEcheance,
				// any positive balance is added instead.
				if (ResteDu < 0.0 || Numero == DerniereEcheance)
				{
                    TotalDonne += ResteDu;
					ResteDu = 0;	
					Fini = true;
				}

				DataRow newRow = TableauEcheances.NewRow();
				newRow["DateID"] = Numero;
				newRow["Montant payé"] = System.Math.Round(TotalDonne,2);
				newRow["Montant reçu"] = System.Math.Round(TotalRecu,2);
				// The interest share below is a share of the net outflow: amount paid minus amount
				// received.
				TotalDonne -= TotalRecu;
				TotalRecu = 0;


				if (TotalDonne != 0.0)
				{
					// For example, 10.10 of interest on a net 100 shows "10.10%". A zero net
					// outflow shows "-" instead of dividing by zero.
					double PourcentageInterets = 100.0 * Part_de_cet_echeance_qui_sont_les_interets / TotalDonne;
					newRow["dont Intérêts"] = "" + String.Format(CultureInfo.CurrentCulture,"{0:#0.00}",PourcentageInterets) + "%";
				}
				else newRow["dont Intérêts"] = "-";

				newRow["dont frais"] = TotalFrais;

				newRow["Notes"] = Observations;
				newRow["Date"] = DateEcheance;
				// A settled balance leaves Reste dû as DBNull rather than zero.
				if (ResteDu > 0.0) newRow["Reste dû"] = ResteDu;

				TableauEcheances.Rows.Add(newRow);
				Numero++;
				DateEcheance = DateEcheance.AddMonths( 1 );
				// Otherwise the balance accrues one period's interest. The Numero>1 test stops a
				// zero balance at échéance 0 from ending the table before row 1.
				if (ResteDu <= 0 && Numero>1) Fini = true;
				else ResteDu*=(1.0+TauxEmprunte);
			}

			if (ResteDu>0 || ResteDu<0 )
			{
				DataRow newRow = TableauEcheances.NewRow();
				newRow["DateID"] = Numero;
				newRow["Montant payé"] = ResteDu;
				TableauEcheances.Rows.Add(newRow);
			}
			return EcheancierDataSet;
		}

		////////////////////////
		//add statement methods
		////////////////////////

		public void AjouteRemboursements(int premiereEcheance,int derniereEcheance,double mensualiteHorsFrais)
		{
			// Play finds each element by these attribute names. Numbers are written with the
			// invariant culture to match its parsing.
			XmlElement RD = theScenario.CreateElement("RemboursementsDuCrédit");
			RD.SetAttribute("PremièreEchéance",premiereEcheance.ToString());
			RD.SetAttribute("DernièreEchéance",derniereEcheance.ToString());
			RD.SetAttribute("MontantMensualité",mensualiteHorsFrais.ToString(CultureInfo.InvariantCulture));		
			theScenario.DocumentElement.AppendChild(RD);
		}
		public void AjouteDette(int echeance,double montant,double taux,string info)
		{
			XmlElement RD = theScenario.CreateElement("DetteDuCrédit");
			RD.SetAttribute("Echéance",echeance.ToString());
			RD.SetAttribute("TauxParEchéance",taux.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("Montant",montant.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("Info",info);
			theScenario.DocumentElement.AppendChild(RD);
		}

		public void AjouteFraisMensuels(int echeance, double valeur, string info)
		{
			XmlElement RD = theScenario.CreateElement("FraisParEchéance");
			RD.SetAttribute("EchéanceDébut",echeance.ToString());
			RD.SetAttribute("Montant",valeur.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("Info",info);
			theScenario.DocumentElement.AppendChild(RD);
		}

		public void AjoutePaiementPonctuel(int echeance,double montant,string info)
		{
			XmlElement RD = theScenario.CreateElement("Frais");
			RD.SetAttribute("Echéance",echeance.ToString());
			RD.SetAttribute("Montant",montant.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("Info",info);
			theScenario.DocumentElement.AppendChild(RD);
		}


		public void AjouteModulation(int echeance,double taux,string info)
		{
			XmlElement RD = theScenario.CreateElement("ModulationDesMensualités");
			RD.SetAttribute("EchéanceDeDébut",echeance.ToString());
			RD.SetAttribute("TauxDeModulation",taux.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("Info",info);			
			theScenario.DocumentElement.AppendChild(RD);
		}
		
		/// <summary>
		/// No Info attribute is written; Play builds its own note from the amount and the penalty.
		/// </summary>
		public void AjouteRemboursementAnticipe(int echeance,double montant,double tauxPenalite)
		{
			XmlElement RD = theScenario.CreateElement("RemboursementPartielAnticipé");
			RD.SetAttribute("Echéance",echeance.ToString());
			RD.SetAttribute("Montant",montant.ToString(CultureInfo.InvariantCulture));
			RD.SetAttribute("TauxDePénalité",tauxPenalite.ToString(CultureInfo.InvariantCulture));
			theScenario.DocumentElement.AppendChild(RD);
		}

		public void Write(string filename)
		{
			XmlTextWriter xtw = new XmlTextWriter(filename,System.Text.Encoding.UTF8);
			theScenario.Save(xtw);
			xtw.Flush();
			xtw.Close();
		}

		/// <summary>
		/// Keeps one Titre under the root: creates it when absent, otherwise replaces its text.
		/// More than one throws.
		/// </summary>
		public void SetTitle(string t)
		{
			XmlNodeList nodes = theScenario.DocumentElement.GetElementsByTagName("Titre");
			if (nodes.Count < 1)
			{
				XmlElement t1 = theScenario.CreateElement("Titre");
				t1.AppendChild(theScenario.CreateTextNode(t));
				theScenario.DocumentElement.AppendChild(t1);
			}
			else
			{
				if (nodes.Count > 1) throw new Exception("Invalid internal structure for the XmlDocument");
				nodes.Item(0).InnerText = t;
			}
		}

		public string GetTitle()
		{
			XmlNodeList nodes = theScenario.DocumentElement.GetElementsByTagName("Titre");
			// Null means no title has been set.
			if (nodes.Count < 1) return null;
			if (nodes.Count > 1) throw new Exception("Invalid internal structure for the XmlDocument");
			return nodes.Item(0).InnerText;
		}

	}
}
