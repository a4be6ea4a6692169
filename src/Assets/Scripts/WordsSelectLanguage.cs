/*
 * Chooses the game's text language from the device. The system language is mapped to a two-letter
 * code, checked against the codes the caller allows, and passed to Words.SetLocalization, with EN
 * as the fallback.
 */
using UnityEngine;

public static class WordsSelectLanguage
{
    //язык устройства, если он среди доступных, иначе английский
    public static void SetWords(string[] codes)
    {
        string code = LanguageCode(Application.systemLanguage);

        // IndexOf compares exactly, so codes must be spelled in upper case as below. For example,
        // a German device offered {EN, FR} gets EN.
        if (System.Array.IndexOf(codes, code) < 0)
            code = "EN";

        Words.SetLocalization(code);
    }

    static string LanguageCode(SystemLanguage language)
    {
        switch (language)
        {
            case SystemLanguage.German: return "DE";
            case SystemLanguage.Italian: return "IT";
            case SystemLanguage.Spanish: return "ES";
            case SystemLanguage.Portuguese: return "PT";
            case SystemLanguage.Polish: return "PL";
            case SystemLanguage.French: return "FR";
            // All three Chinese variants share ZH.
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional: return "ZH";
            case SystemLanguage.Japanese: return "JA";
            case SystemLanguage.Russian: return "RU";
            case SystemLanguage.Korean: return "KO";
            case SystemLanguage.Turkish: return "TR";
            case SystemLanguage.Hindi: return "HI";
            case SystemLanguage.Danish: return "DA";
            case SystemLanguage.Norwegian: return "NB";
            case SystemLanguage.Faroese: return "FO";
            default: return "EN";
        }
    }
}
