/*
 * Splits a full OBEX path into a folder part, held in an owned OBEXPathname, and a bare name, and
 * joins them back for output. A string given to op_Assign is cut at its last slash by format. The
 * folder half is normalized by OBEXPathname, while the name half is kept verbatim. Extension reads
 * and edits the name from its first dot onward.
 */
using System;

namespace BlueDorvidorGC
{
    // Filename manager object
    public class OBEXFilename : IDisposable
    {
        // private data
        private readonly OBEXPathname _Pathname = new OBEXPathname();
        private string _Filename = String.Empty;

        private void dispose() { }

        /// <summary>
        /// Copies both parts from rop. OBEXFilename has no == or != overload, so the check compares
        /// references and self-assignment does nothing.
        /// </summary>
        public OBEXFilename op_Assign(OBEXFilename rop)
        {
            if (this != rop) // i.e. lop = rop
            {
                _Pathname.op_Assign(rop._Pathname);
                _Filename = rop._Filename;
            }
            return this;
        }

        public OBEXFilename op_Assign(string rop) // i.e. lop = rop
        {
            format(rop);
            return this;
        }

        public static implicit operator string(OBEXFilename lop) // for direct conversion to string
        {
            // Joins the parts directly and relies on the folder already ending in a slash:
            // "/docs/" and "a.txt" give "/docs/a.txt".
            return lop._Pathname.ToString() + lop._Filename;
        }

        public bool emptyPathname { get { return _Pathname.isEmpty; } }

        public OBEXPathname Pathname
        {
            get { return _Pathname; }
            // Copies the value's text into the owned instance instead of replacing it, so the
            // getter always returns the same object.
            set { _Pathname.op_Assign(value); }
        }

        public bool emptyFilename { get { return String.IsNullOrEmpty(_Filename); } }

        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        public bool emptyExtension { get { return _Filename.IndexOf(OBEXFilename.EXTCHAR) == -1; } }

        public static string EXTCHAR { get { return "."; } }

        public string Extension
        {
            get
            {
                string extchar = OBEXFilename.EXTCHAR;
                // Uses the first dot, so "a.tar.gz" yields ".tar.gz" and a name with no dot yields
                // an empty string.
                int pivot = _Filename.IndexOf(extchar);
                return (pivot != -1) ? _Filename.Substring(pivot) : String.Empty;
            }
            set
            {
                string prefix;
                // "txt" becomes ".txt", while null, empty or a lone dot removes the extension.
                if (!String.IsNullOrEmpty(value) && value != OBEXFilename.EXTCHAR)
                {
                    prefix = (!value.StartsWith(OBEXFilename.EXTCHAR)) ? (OBEXFilename.EXTCHAR + value) : value;
                }
                else
                {
                    prefix = String.Empty;
                }

                string extchar = OBEXFilename.EXTCHAR;
                int pivot = _Filename.IndexOf(extchar);

                // Replaces everything from the first dot: "a.tar.gz" set to "zip" gives "a.zip",
                // and "a" set to "txt" gives "a.txt".
                if (pivot != -1) _Filename = _Filename.Substring(0, pivot) + prefix;
                else _Filename = _Filename + prefix;
            }
        }
        public void Clear() { _Pathname.Clear(); _Filename = String.Empty; }

        public override string ToString() { return _Pathname.ToString() + _Filename; }
        // private methods
        private void format(string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                string divchar = OBEXPathname.DIVCHAR;
                // The last slash divides folder from name: "docs/a.txt" gives the folder "/docs/"
                // after OBEXPathname formatting, and the name "a.txt".
                int pivot = s.LastIndexOf(divchar);

                if (pivot != -1)
                {
                    // The slash is kept, so "/c.txt" gives the root as its path.
                    _Pathname.op_Assign(s.Substring(0, pivot + 1));
                    _Filename = s.Substring(pivot + 1);
                }
                else
                {
                    _Pathname.Clear();
                    _Filename = s;
                }
            }
            else
            {
                _Pathname.Clear();
                _Filename = String.Empty;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing) { _Pathname.Dispose(); }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
