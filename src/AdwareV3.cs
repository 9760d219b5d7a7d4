using System;
using System.Globalization;

namespace WinTEG_V3
{
	public class AdwareV3
	{
		// Notes des échéanciers en anglais quand la langue de l'interface est l'anglais.
		public static bool english = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en";
	}
}
