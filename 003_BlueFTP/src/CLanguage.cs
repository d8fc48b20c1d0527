/*
 * Represents one language by its culture code and that culture's native name. It displays as name
 * plus code, or as "(default: ...)" with the shared system language when
 * CCurrentLanguage.isDefaultLanguage accepts the code. initialize must run before DisplayName is
 * read for the default language, because that path reads system.name. Equals matches another
 * CLanguage, or a plain string, by exact code.
 */
using System;
using BlueDorvidorNET;



public partial class CLanguage
{
    // Shared:    
    private static CLanguage system;

    // Unique:
    private string code;
    private string name;



    //////////////////////////////////////////////////////////////////////////
    //
    // Constructor:
    //

    public CLanguage(string code)
    {
        // The name is the culture's own, eg. "italiano" for "it".
        this.code = code;
        // An unknown code makes CultureInfo throw, so no CLanguage is created for it.
        this.name = new System.Globalization.CultureInfo(code).NativeName;
    }



    //////////////////////////////////////////////////////////////////////////
    //
    // Properties:
    //

    public string LanguageCode  // eg. "en"
    { get { return code; } }

    public string LanguageName  // eg. "English"
    { get { return name; } }

    public string DisplayName
    {
        get
        {
            if (CCurrentLanguage.isDefaultLanguage(code))
            {
                // "(default: Italiano)"
                return string.Format("(default: {0})", system.name);
            }
            else
            {
                // "Italiano (it)"
                return string.Format("{0} ({1})", name, code);
            }
        }
    }



    //////////////////////////////////////////////////////////////////////////
    //
    // Methods:
    //

    public override string ToString()
    {
        return DisplayName;
    }

    public override bool Equals(object obj)
    {
        CLanguage cl = obj as CLanguage;
        if (cl != null)
        {
            // Both branches compare ordinally, so "EN" does not equal "en".
            return code.Equals(cl.code);
        }
        else
        {
            string value = obj as string;
            if (value != null)
            {
                return string.Equals(code, value);
            }
        }
        return false;
    }



    //////////////////////////////////////////////////////////////////////////
    //
    // Internal static methods:
    //

    internal static void initialize(string systemLanguageCode)
    {
        system = new CLanguage(systemLanguageCode);
    }
}
