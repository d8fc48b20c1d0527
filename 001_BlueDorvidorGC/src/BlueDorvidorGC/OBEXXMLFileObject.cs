/*
 * Holds an OBEX folder listing in memory and moves it to and from XML. OBEXFileListing.ParseXML
 * walks the stream with an XmlReader and hands each folder or file element to
 * OBEXFileRecord.ParseXML. That method reads the attributes and text and leaves the reader on the
 * element's end, so the listing's loop resumes after it. A folder-listing element supplies the
 * version, and a parent-folder element marks the listing as not the root. WriteXML goes the other
 * way: it writes the header, an optional parent-folder, then all folders before all files, and
 * each record writes itself while omitting attributes that hold default values.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;

namespace BlueDorvidorGC
{
    /// <summary>
    /// A value type, so records held in lists or returned from properties are copies; changing a
    /// copy does not change the stored entry.
    /// </summary>
    public struct OBEXFileRecord
    {
        public string RName; //Real name
        /// <summary>
        /// Written as the element's text, while RName is written as the name attribute.
        /// </summary>
        public string DName; //Displayed name
        /// <summary>
        /// Zero means unknown, and WriteXML leaves the size attribute out.
        /// </summary>
        public uint Size;
        /// <summary>
        /// A value with Ticks of 0 stands for an unset date in both WriteXML and ParseDate.
        /// </summary>
        public DateTime Modified;
        public DateTime Created;
        public DateTime Accessed;
        public string UserPerm;
        public string GroupPerm;
        public string OtherPerm;
        public string Owner;
        public string Group;
        public string Type;
        public string Lang;

        /// <summary>
        /// Set only by the constructor, so a record built with the implicit parameterless
        /// constructor is a file whose strings are null.
        /// </summary>
        private readonly bool thisIsAFolder;

        public OBEXFileRecord(bool ThisIsAFolder)
        {
            thisIsAFolder = ThisIsAFolder;
            RName = string.Empty;
            DName = string.Empty;
            Size = 0;
            Modified = new DateTime(0);
            Created = new DateTime(0);
            Accessed = new DateTime(0);
            UserPerm = string.Empty;
            GroupPerm = string.Empty;
            OtherPerm = string.Empty;
            Owner = string.Empty;
            Group = string.Empty;
            Type = string.Empty;
            Lang = string.Empty;
        }

        public bool isFolder {
            get { return thisIsAFolder; }
        }

        /// <summary>
        /// Falls back to the real name. Example: DName "" with RName "a.txt" gives "a.txt".
        /// </summary>
        public string DisplayName {
            get {
                return string.IsNullOrEmpty(DName) ? RName : DName;
            }
        }

        /// <summary>
        /// ParseXML uses this to drop entries that have neither a name attribute nor text.
        /// </summary>
        public bool isEmpty
        {
            get
            {
                return ((string.IsNullOrEmpty(DName)) && (string.IsNullOrEmpty(RName)));
            }
        }

        /// <summary>
        /// Resets every field except the folder flag, which is readonly and keeps its value.
        /// </summary>
        public void Clear()
        {
            RName = string.Empty;
            DName = string.Empty;
            Size = 0;
            Modified = new DateTime(0);
            Created = new DateTime(0);
            Accessed = new DateTime(0);
            UserPerm = string.Empty;
            GroupPerm = string.Empty;
            OtherPerm = string.Empty;
            Owner = string.Empty;
            Group = string.Empty;
            Type = string.Empty;
            Lang = string.Empty;
        }

        /// <summary>
        /// The name attribute is always written, even when empty; every other field is written only
        /// when it differs from its cleared value.
        /// </summary>
        public void WriteXML(XmlWriter xml)
        {
            string xml_tag;

            if (thisIsAFolder)
            {
                xml_tag = "folder";
            }
            else
            {
                xml_tag = "file";
            }
            xml.WriteStartElement(xml_tag);
            xml.WriteAttributeString("name", RName);

            if (Size > 0)
            {
                xml.WriteAttributeString("size", Size.ToString());
            }
            if (Modified.Ticks != 0)
            {
                xml.WriteAttributeString("modified", Modified.ToString("yyyyMMddTHHmmssZ"));
            }
            if (Created.Ticks != 0)
            {
                xml.WriteAttributeString("created", Created.ToString("yyyyMMddTHHmmssZ"));
            }
            if (Accessed.Ticks != 0)
            {
                xml.WriteAttributeString("accessed", Accessed.ToString("yyyyMMddTHHmmssZ"));
            }
            if (!(string.IsNullOrEmpty(UserPerm)))
            {
                xml.WriteAttributeString("user-perm", UserPerm);
            }
            if (!(string.IsNullOrEmpty(GroupPerm)))
            {
                xml.WriteAttributeString("group-perm", GroupPerm);
            }
            if (!(string.IsNullOrEmpty(OtherPerm)))
            {
                xml.WriteAttributeString("other-perm", OtherPerm);
            }
            if (!(string.IsNullOrEmpty(Owner)))
            {
                xml.WriteAttributeString("owner", Owner);
            }
            if (!(string.IsNullOrEmpty(Group)))
            {
                xml.WriteAttributeString("group", Group);
            }
            if (!(string.IsNullOrEmpty(Type)))
            {
                xml.WriteAttributeString("type", Type);
            }
            if (!(string.IsNullOrEmpty(Lang)))
            {
                // The reserved "xml" prefix binds to the XML namespace, so this comes out as
                // xml:lang, which matches the "xml:lang" case in ParseXML.
                xml.WriteAttributeString("xml", "lang", null, Lang);
            }
            // The text has to come after all attributes, because writing content closes the start
            // tag.
            if (!(string.IsNullOrEmpty(DName)))
            {
                xml.WriteString(DName);
            }
            xml.WriteEndElement();

        }

        /// <summary>
        /// Reads the folder or file element the reader stands on, as its name says, with every
        /// attribute that WriteXML writes and the element's text as DName. An entry with no name
        /// gives null. The reader is left on the element's end (on the element itself when it is
        /// empty), so the caller's next Read() moves past it.
        /// </summary>
        public static OBEXFileRecord? ParseXML(XmlReader xml)
        {
            // The comparison ignores case, and any element name other than folder yields a file
            // record.
            OBEXFileRecord record = new OBEXFileRecord(string.Compare(xml.Name, "folder", true) == 0);

            if (xml.MoveToFirstAttribute())
            {
                do
                {
                    switch (xml.Name)
                    {
                        case "name": record.RName = xml.Value; break;
                        // A value that fails to parse, such as "-5", leaves Size at 0.
                        case "size": uint.TryParse(xml.Value, out record.Size); break;
                        case "modified": record.Modified = ParseDate(xml.Value); break;
                        case "created": record.Created = ParseDate(xml.Value); break;
                        case "accessed": record.Accessed = ParseDate(xml.Value); break;
                        case "user-perm": record.UserPerm = xml.Value; break;
                        case "group-perm": record.GroupPerm = xml.Value; break;
                        case "other-perm": record.OtherPerm = xml.Value; break;
                        case "owner": record.Owner = xml.Value; break;
                        case "group": record.Group = xml.Value; break;
                        case "type": record.Type = xml.Value; break;
                        // The reader reports a prefixed attribute by its qualified name, so this
                        // matches the full "xml:lang".
                        case "xml:lang": record.Lang = xml.Value; break;
                    }
                }
                while (xml.MoveToNextAttribute());
                // Returns to the element so that IsEmptyElement and Depth below describe the
                // element and not its last attribute.
                xml.MoveToElement();
            }
            if (!xml.IsEmptyElement)
            {
                // Stops on the element's own end tag, whatever it holds.
                int depth = xml.Depth;
                while (xml.Read() && (xml.Depth > depth))
                {
                    if ((xml.NodeType == XmlNodeType.Text) || (xml.NodeType == XmlNodeType.CDATA))
                    {
                        record.DName += xml.Value;
                    }
                }
            }
            if (record.isEmpty)
            {
                // A null result makes the listing skip the entry.
                return null;
            }
            return record;
        }

        // The form WriteXML writes; a date that does not fit it stays unset.
        private static DateTime ParseDate(string value)
        {
            // On failure TryParseExact outputs a DateTime with Ticks 0, which the rest of the code
            // treats as unset.
            DateTime date;
            DateTime.TryParseExact(value, "yyyyMMddTHHmmssZ", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date);
            return date;
        }

    }

    /// <summary>
    /// Folders and files are kept in separate lists, and each list keeps the order in which entries
    /// were parsed or added.
    /// </summary>
    public class OBEXFileListing
    {
        private readonly List<OBEXFileRecord> folders = new List<OBEXFileRecord>();
        private readonly List<OBEXFileRecord> files = new List<OBEXFileRecord>();
        private string listingVersion = string.Empty;
        /// <summary>
        /// Stays true until a parent-folder element is seen.
        /// </summary>
        private bool root;

        /// <summary>
        /// New lists receive copies of the struct records, so later edits to either listing do not
        /// reach the other.
        /// </summary>
        public OBEXFileListing(OBEXFileListing AFileListing)
        {
            listingVersion = AFileListing.listingVersion;
            folders = new List<OBEXFileRecord>();
            files = new List<OBEXFileRecord>();
            root = AFileListing.root;

            foreach (OBEXFileRecord r in AFileListing.folders)
            {
                folders.Add(r);
            }
            foreach (OBEXFileRecord f in AFileListing.files)
            {
                files.Add(f);
            }
        }

        public OBEXFileListing(Stream xml_stream) {
            root = true;
            ParseXML(xml_stream);
        }

        public OBEXFileListing() {
            root = true;
        }

        public void Clear()
        {
            listingVersion = string.Empty;
            folders.Clear();
            files.Clear();
            root = true;
        }

        /// <summary>
        /// Resets all state first, so a second parse replaces the listing instead of appending to
        /// it.
        /// </summary>
        public void ParseXML(Stream xml_stream)
        {
            listingVersion = string.Empty;
            folders.Clear();
            files.Clear();
            root = true;

            XmlReaderSettings xml_settings = new XmlReaderSettings();
            // The DOCTYPE that WriteXML emits is skipped, and with no resolver the named DTD file
            // is never loaded.
            xml_settings.DtdProcessing = DtdProcessing.Ignore;
            xml_settings.XmlResolver = null;
            xml_settings.IgnoreComments = true;
            xml_settings.IgnoreWhitespace = true;
            XmlReader xml = XmlReader.Create(xml_stream, xml_settings);
            if (xml.Read())
            {
                do 
                {
                    // MoveToContent skips declarations, the doctype and similar nodes; end tags
                    // and other non-element nodes fall through to the next Read.
                    if (xml.MoveToContent() == XmlNodeType.Element)
                    {
                        if (string.Compare(xml.Name, "folder", true) == 0)
                        {
                            OBEXFileRecord? folder = OBEXFileRecord.ParseXML(xml);
                            if (folder != null)
                            {
                                folders.Add((OBEXFileRecord)folder);
                            }
                            // In a do-while, continue jumps to the Read() condition, which moves
                            // past the end tag where OBEXFileRecord.ParseXML left the reader.
                            continue;
                        }
                        if (string.Compare(xml.Name, "file", true) == 0)
                        {
                            OBEXFileRecord? file = OBEXFileRecord.ParseXML(xml);
                            if (file != null)
                            {
                                files.Add((OBEXFileRecord)file);
                            }
                            continue;
                        }
                        // After continue, Read steps into this element's children. Records are
                        // collected wherever they appear, not only directly under folder-listing.
                        if (string.Compare(xml.Name, "folder-listing", true) == 0)
                        {
                            string version = xml.GetAttribute("version");
                            if (!string.IsNullOrEmpty(version))
                            {
                                listingVersion = version;
                            }
                            continue;
                        }
                        if (string.Compare(xml.Name, "parent-folder", true) == 0)
                        {
                            root = false;
                        }
                    }
                }
                while (xml.Read());
            }

            // A reader made by XmlReader.Create with default settings does not close the
            // underlying stream, so the caller still owns it.
            xml.Close();
        }

        /// <summary>
        /// Folders are written before files, so a parse followed by a write groups folders first
        /// whatever their original order.
        /// </summary>
        public void WriteXML(Stream xml_stream)
        {
            XmlWriterSettings xml_settings = new XmlWriterSettings();
            xml_settings.Encoding = Encoding.UTF8;
            xml_settings.Indent = true;
            XmlWriter xml = XmlWriter.Create(xml_stream, xml_settings);

            xml.WriteStartDocument();
            xml.WriteDocType("folder-listing", null, "obex-folder-listing.dtd", null);
            xml.WriteComment("Northwind Labs (http://www.northwind-labs.example)");
            xml.WriteStartElement("folder-listing");
            if (!string.IsNullOrEmpty(listingVersion))
            {
                xml.WriteAttributeString("version", listingVersion);
            }
            if (!root)
            {
                // A null value writes an empty <parent-folder/> element, which ParseXML reads back
                // as a non-root listing.
                xml.WriteElementString("parent-folder", null);
            }
            foreach (OBEXFileRecord folder in folders)
            {
                folder.WriteXML(xml);
            }
            foreach (OBEXFileRecord file in files)
            {
                file.WriteXML(xml);
            }

            xml.WriteEndElement();
            xml.WriteEndDocument();

            // Close flushes the output; with default settings the stream itself stays open.
            xml.Close();
        }

        public bool isRoot {
            get { return root; }
            set { root = value; }
        }

        public string Version {
            get { return listingVersion; }
            set { listingVersion = value; }
        }

        /// <summary>
        /// Returns the live list, so adding or removing entries here changes what WriteXML writes.
        /// </summary>
        public List<OBEXFileRecord> Folders {
            get { return folders; }
        }

        public List<OBEXFileRecord> Files {
            get { return files; }
        }

    }
}
