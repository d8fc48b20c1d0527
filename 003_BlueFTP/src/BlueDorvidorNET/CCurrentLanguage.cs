using System;



namespace BlueDorvidorNET
{
/// <summary>
/// The language the program shows.
/// </summary>
public static class CCurrentLanguage
{
    /// <summary>
    /// The empty code stands for the default entry, the one that follows the system language.
    /// </summary>
    public static bool isDefaultLanguage(string code)
    {
        return string.IsNullOrEmpty(code);
    }
}
}
