using System;

namespace WinTEG_V3
{
	// Champ de saisie d'un nombre ; ses appelants n'utilisent que les membres de TextBox.
	public class NumBox : System.Windows.Forms.TextBox
	{
	}
}
