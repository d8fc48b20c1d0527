using System;
using System.IO;
using System.Linq;
using BlueDorvidorGC;

/// <summary>
/// Reads an OBEX folder listing, prints each entry's full path under a folder, asks for a new
/// folder's name and writes the listing, with that folder added, to standard output.
/// Usage: Example.exe LISTING.xml /FOLDER/
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        OBEXFileListing listing;
        using (FileStream file = File.OpenRead(args[0]))
        {
            listing = new OBEXFileListing(file);
        }
        OBEXPathname folder = new OBEXPathname(args[1]);
        foreach (OBEXFileRecord entry in listing.Folders)
        {
            Console.WriteLine(folder + entry.RName);
        }
        foreach (OBEXFileRecord entry in listing.Files)
        {
            Console.WriteLine(new OBEXFilename { Pathname = folder, Filename = entry.RName });
        }

        string name = InputBox.Show("New folder", "Name of the new folder in " + folder);
        if (!string.IsNullOrEmpty(name))
        {
            OBEXFileRecord created = new OBEXFileRecord(true);
            created.RName = name;
            listing.Folders.Add(created);
        }
        using (Stream output = Console.OpenStandardOutput())
        {
            listing.WriteXML(output);
        }
    }
}
