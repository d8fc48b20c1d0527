/*
 * Holds a slash-separated folder path, normalized to the form "/a/b/", with "/" as the root and an
 * empty string meaning unset. The string constructor and op_Assign pass their input through
 * format, which trims one outer slash from each end using stripped and then wraps the rest in
 * slashes. Appending uses tailed, which turns a segment into the "b/" form so it can follow a path
 * that already ends in a slash. Equality ignores case, and -- climbs one folder in place.
 */
using System;

namespace BlueDorvidorGC
{
    // Pathname manager object
    public class OBEXPathname : IDisposable
    {
        // private data
        private string _Pathname = String.Empty;

        // construct/destruct
        public OBEXPathname() { }
        public OBEXPathname(OBEXPathname APathname)
        {
            // Copies text that is already normalized, without formatting it again.
            _Pathname = APathname._Pathname;
        }
        public OBEXPathname(string APathname)
        {
            _Pathname = format(APathname);
        }

        private void dispose() { }

        public OBEXPathname op_Assign(OBEXPathname rop)
        {
            // ReferenceEquals is needed here because == on this type compares text
            // case-insensitively, not identity.
            if (!ReferenceEquals(this, rop)) // i.e. lop = rop;
            {
                _Pathname = rop._Pathname;
            }
            return this;
        }

        public OBEXPathname op_Assign(string rop) // i.e. lop = rop;
        {
            _Pathname = format(rop);
            return this;
        }

        public static OBEXPathname operator +(OBEXPathname lop, OBEXPathname rop)
        {
            return lop + rop._Pathname;
        }

        public static OBEXPathname operator +(OBEXPathname lop, string rop) // i.e. result = lop + rop
        {
            string str = tailed(rop);
            // A segment made only of slashes tails to "/" and leaves lop's text unchanged.
            // Otherwise "/a/" + "b" gives "/a/b/". The constructor reformats the joined text, so
            // an empty lop + "b" still yields "/b/".
            if (str != OBEXPathname.DIVCHAR) return new OBEXPathname(lop._Pathname + str);
            else return new OBEXPathname(lop._Pathname);
        }
        public static OBEXPathname op_AdditionAssignment(OBEXPathname lop, OBEXPathname rop)
        {
            // Appends in place without reformatting: "/a/" += "/b/" gives "/a/b/", but an empty
            // lop += "b" gives "b/".
            string str = tailed(rop._Pathname);
            if (str != OBEXPathname.DIVCHAR) lop._Pathname += str;
            return lop;
        }
        public static OBEXPathname op_AdditionAssignment(OBEXPathname lop, string rop) // i.e. lop += rop
        {
            string str = tailed(rop);
            if (str != OBEXPathname.DIVCHAR) lop._Pathname += str;
            return lop;
        }

        /// <summary>
        /// Steps up one folder in place and expects the "/x/" form. Searching from Length-2 skips
        /// the trailing slash: "/a/b/" finds index 2 and becomes "/a/", and "/a/" becomes the root.
        /// The root and an empty path are left as is.
        /// </summary>
        public static OBEXPathname operator --(OBEXPathname lop)
        {
            if (lop._Pathname != OBEXPathname.DIVCHAR && !lop.isEmpty)
            {
                string divchar = OBEXPathname.DIVCHAR;
                int pivot = lop._Pathname.LastIndexOf(divchar, lop._Pathname.Length - 2);

                lop._Pathname = lop._Pathname.Substring(0, pivot + 1);
            }
            return lop;
        }

        public static bool operator ==(OBEXPathname lop, OBEXPathname rop)
        {
            return (String.Compare(lop._Pathname, rop._Pathname, true) == 0);
        }
        public static bool operator ==(OBEXPathname lop, string rop)
        {
            // The string is compared as given, not normalized, so "/a/" matches "/A/" but not "a".
            return (String.Compare(lop._Pathname, rop, true) == 0);
        }

        public static bool operator !=(OBEXPathname lop, OBEXPathname rop)
        {
            return (String.Compare(lop._Pathname, rop._Pathname, true) != 0);
        }
        public static bool operator !=(OBEXPathname lop, string rop)
        {
            return (String.Compare(lop._Pathname, rop, true) != 0);
        }

        public static implicit operator string(OBEXPathname lop) // for direct conversion to string
        {
            return lop._Pathname;
        }

        public bool isEmpty { get { return _Pathname == String.Empty; } }

        public bool isRoot { get { return _Pathname == OBEXPathname.ROOT; } }

        public int DeepLevel
        {
            get
            {
                // Starting at -1 makes the result one less than the number of slashes: "/" gives
                // 0, "/a/b/" gives 2, and an empty path gives -1.
                int level = -1;
                char divchar = OBEXPathname.DIVCHAR[0];

                for (int i = 0; i < _Pathname.Length; i++)
                {
                    if (_Pathname[i] == divchar) level++;
                }
                return level;
            }
        }
        public string[] PathNames
        {
            get
            {
                string divchar = OBEXPathname.DIVCHAR;
                string[] divstr = new string[] { divchar };

                // Dropping empty entries removes the pieces before the first slash and after the
                // last: "/a/b/" gives "a" and "b", and the root gives an empty array.
                return _Pathname.Split(divstr, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public void Clear() { _Pathname = String.Empty; }

        public void Root() { _Pathname = OBEXPathname.ROOT; }

        public static string DIVCHAR { get { return "/"; } }

        public static string ROOT { get { return "/"; } }

        public override string ToString() { return _Pathname; }
        // private methods
        private static string stripped(string s)
        {
            if (String.IsNullOrEmpty(s)) return String.Empty;

            string divchar = OBEXPathname.DIVCHAR;
            // Removes at most one leading and one trailing slash, with i as the kept length.
            // "/a/b/" gives "a/b". "/" drives i below zero and "//" makes it zero, so both give an
            // empty string.
            int pivot = 0, i = s.Length;

            if (s.EndsWith(divchar)) i--;
            if (s.StartsWith(divchar))
            {
                pivot = 1;
                i--;
            }
            return (i > 0) ? s.Substring(pivot, i) : String.Empty;
        }
        private static string format(string s, bool heading, bool trailing)
        {
            if (String.IsNullOrEmpty(s)) return String.Empty;
            string str = stripped(s);
            string divchar = OBEXPathname.DIVCHAR;

            if (String.IsNullOrEmpty(str)) return divchar;
            return (heading ? divchar : String.Empty) + str + (trailing ? divchar : String.Empty);
        }
        private static string format(string s)
        {
            string divchar = OBEXPathname.DIVCHAR;

            if (String.IsNullOrEmpty(s)) return String.Empty;
            string str = stripped(s);
            // Input that strips to nothing, such as "/" or "//", becomes the root; "a/b" and
            // "/a/b" both become "/a/b/".
            if (String.IsNullOrEmpty(str)) return divchar;
            return divchar + str + divchar;
        }
        private static string tailed(string s)
        {
            string divchar = OBEXPathname.DIVCHAR;

            if (String.IsNullOrEmpty(s)) return String.Empty;
            string str = stripped(s);
            // "b" and "/b/" both become "b/", an all-slash segment becomes "/", and an empty
            // string stays empty.
            return (String.IsNullOrEmpty(str)) ? divchar : str + divchar;
        }
        private static string preceded(string s)
        {
            string divchar = OBEXPathname.DIVCHAR;

            if (String.IsNullOrEmpty(s)) return String.Empty;
            string str = stripped(s);
            return (String.IsNullOrEmpty(str)) ? divchar : divchar + str;
        }

        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
