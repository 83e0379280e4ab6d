/*
 * Maps Unity's Application.systemLanguage to an uppercase two-letter code, which Honeycomb passes
 * to the native core at init; any language without a case here keeps the default.
 */
using UnityEngine;

public class LanguageHelper
{
	/// <summary>
	/// Get ISO code
	/// </summary>
	public static string Get2LetterISOCodeFromSystemLanguage()
	{
		var sl = Application.systemLanguage;

		// Default for every enum value not listed in the switch.
		string isoCode = "EN";
		switch (sl) {
			case SystemLanguage.Afrikaans:
				isoCode = "AF";
				break;
			case SystemLanguage.Arabic:
				isoCode = "AR";
				break;
			case SystemLanguage.Basque:
				isoCode = "EU";
				break;
			case SystemLanguage.Belarusian:
				isoCode = "BY";
				break;
			case SystemLanguage.Bulgarian:
				isoCode = "BG";
				break;
			case SystemLanguage.Catalan:
				isoCode = "CA";
				break;
			// Only this plain Chinese value is matched; other enum values not named below fall
			// through to EN.
			case SystemLanguage.Chinese:
				isoCode = "ZH";
				break;
			case SystemLanguage.Czech:
				isoCode = "CS";
				break;
			case SystemLanguage.Danish:
				isoCode = "DA";
				break;
			case SystemLanguage.Dutch:
				isoCode = "NL";
				break;
			case SystemLanguage.English:
				isoCode = "EN";
				break;
			case SystemLanguage.Estonian:
				isoCode = "ET";
				break;
			case SystemLanguage.Faroese:
				isoCode = "FO";
				break;
			case SystemLanguage.Finnish:
				isoCode = "FI";
				break;
			case SystemLanguage.French:
				isoCode = "FR";
				break;
			case SystemLanguage.German:
				isoCode = "DE";
				break;
			case SystemLanguage.Greek:
				isoCode = "EL";
				break;
			case SystemLanguage.Hebrew:
				isoCode = "IW";
				break;
			case SystemLanguage.Hungarian:
				isoCode = "HU";
				break;
			case SystemLanguage.Icelandic:
				isoCode = "IS";
				break;
			case SystemLanguage.Indonesian:
				isoCode = "IN";
				break;
			case SystemLanguage.Italian:
				isoCode = "IT";
				break;
			case SystemLanguage.Japanese:
				isoCode = "JA";
				break;
			case SystemLanguage.Korean:
				isoCode = "KO";
				break;
			case SystemLanguage.Latvian:
				isoCode = "LV";
				break;
			case SystemLanguage.Lithuanian:
				isoCode = "LT";
				break;
			case SystemLanguage.Norwegian:
				isoCode = "NO";
				break;
			case SystemLanguage.Polish:
				isoCode = "PL";
				break;
			case SystemLanguage.Portuguese:
				isoCode = "PT";
				break;
			case SystemLanguage.Romanian:
				isoCode = "RO";
				break;
			case SystemLanguage.Russian:
				isoCode = "RU";
				break;
			case SystemLanguage.SerboCroatian:
				isoCode = "SH";
				break;
			case SystemLanguage.Slovak:
				isoCode = "SK";
				break;
			case SystemLanguage.Slovenian:
				isoCode = "SL";
				break;
			case SystemLanguage.Spanish:
				isoCode = "ES";
				break;
			case SystemLanguage.Swedish:
				isoCode = "SV";
				break;
			case SystemLanguage.Thai:
				isoCode = "TH";
				break;
			case SystemLanguage.Turkish:
				isoCode = "TR";
				break;
			case SystemLanguage.Ukrainian:
				isoCode = "UK";
				break;
			// Unknown is mapped explicitly, giving the same result as the default.
			case SystemLanguage.Unknown:
				isoCode = "EN";
				break;
			case SystemLanguage.Vietnamese:
				isoCode = "VI";
				break;
		}
		return isoCode;
	}
}
