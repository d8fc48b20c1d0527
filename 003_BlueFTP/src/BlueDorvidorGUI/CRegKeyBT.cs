using System;
using Microsoft.Win32;



namespace BlueDorvidorGUI
{
/// <summary>
/// A registry key below HKEY_CURRENT_USER, opened or created on construction.
/// </summary>
public class CRegKeyBT
{
    private readonly RegistryKey key;

    /// <summary>
    /// The key at path below HKEY_CURRENT_USER, eg. { "Software", "BlueFTP" }.
    /// </summary>
    public CRegKeyBT(string[] path) : this(Registry.CurrentUser, path)
    {
    }

    /// <summary>
    /// The key at path below parent; an empty path gives the parent key itself.
    /// </summary>
    public CRegKeyBT(CRegKeyBT parent, string[] path) : this(parent.key, path)
    {
    }

    private CRegKeyBT(RegistryKey parent, string[] path)
    {
        key = (path.Length == 0) ? parent : parent.CreateSubKey(string.Join("\\", path));
    }

    /// <summary>
    /// Returns defaultValue when the value is missing or is no DWORD.
    /// </summary>
    public int getDWord(string name, int defaultValue)
    {
        object value = key.GetValue(name);
        return (value is int) ? (int)value : defaultValue;
    }

    public void setDWord(string name, int value)
    {
        key.SetValue(name, value, RegistryValueKind.DWord);
    }
}
}
