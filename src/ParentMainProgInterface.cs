using System;

namespace WinTEG_V3
{
	// Ce qu'un échéancier demande à la fenêtre principale qui l'a créé.
	public interface ParentMainProgInterface
	{
		void removeReferenceEcheancier(Echeancier e);
	}
}
