/*
 * Exercises the BlueDorvidorGC library directly: path and file name arithmetic, parsing and
 * rewriting an OBEX folder listing, device class image lookup, the input dialog and the list view
 * helpers. Each test stands alone. The dialog test relies on Answer to press buttons from inside
 * the modal loop. The list view test uses unsafe code to pass raw window handles and character
 * pointers to the helpers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BlueDorvidorGC;
using Xunit;

namespace Tests
{
    public class BlueDorvidorGCTests
    {
        [Fact]
        public void PathnameJoinsStepsUpAndCompares()
        {
            // A relative "a/b" gains a leading and a trailing slash, and adding the string "c"
            // appends one level, which gives three names and depth 3.
            OBEXPathname path = new OBEXPathname("a/b") + "c";
            Assert.Equal("/a/b/c/", path.ToString());
            Assert.Equal(3, path.DeepLevel);
            Assert.Equal(new[] { "a", "b", "c" }, path.PathNames);

            // No C# operator binds to op_AdditionAssignment, so it is called by name; it changes
            // path in place to /a/b/c/d/, which the two steps up below bring back to /a/b/.
            OBEXPathname.op_AdditionAssignment(path, new OBEXPathname("/d/"));
            path--;
            path--;
            // Equality ignores case, while "/a/b", which lacks the trailing slash, compares as
            // unequal.
            Assert.True(path == new OBEXPathname("/A/B/"));
            Assert.True(path != "/a/b");
            // From /a/b/ the first two steps reach the root, and the third shows that stepping up
            // at the root leaves it there.
            path--;
            path--;
            path--;
            Assert.True(path.isRoot);
            Assert.Equal(0, path.DeepLevel);
            Assert.Empty(path.PathNames);

            // A cleared path is empty rather than root, and stepping up does not turn it into the
            // root.
            path.Clear();
            path--;
            Assert.True(path.isEmpty);
        }

        [Fact]
        public void FilenameSplitsPathNameAndExtension()
        {
            // op_Assign is also invoked by name; the string splits at its last slash into folder
            // and name.
            OBEXFilename name = new OBEXFilename().op_Assign("/a/b/c.tar.gz");
            Assert.Equal("/a/b/", (string)name.Pathname);
            Assert.Equal("c.tar.gz", name.Filename);
            // The extension starts at the first dot of the name, so both suffixes of c.tar.gz
            // count.
            Assert.Equal(".tar.gz", name.Extension);

            // Setting an extension without a dot replaces the whole ".tar.gz" and supplies the dot
            // itself.
            name.Extension = "zip";
            Assert.Equal("/a/b/c.zip", (string)name);
        }

        /// <summary>
        /// Holds a parent-folder entry, a folder with a modified time, a file with every attribute
        /// and a text body, a file with only a name, and a file with no name.
        /// </summary>
        const string Listing = @"<?xml version=""1.0""?>
<!DOCTYPE folder-listing SYSTEM ""obex-folder-listing.dtd"">
<folder-listing version=""1.0"">
  <parent-folder/>
  <folder name=""Photos"" modified=""20260102T030405Z""/>
  <file name=""a.txt"" size=""12"" created=""20250101T101112Z"" accessed=""20250202T000000Z"" user-perm=""RW"" group-perm=""R"" other-perm="""" owner=""me"" group=""staff"" type=""text/plain"" xml:lang=""en"">Letter A</file>
  <file name=""b.bin""/>
  <file size=""5""/>
</folder-listing>";

        [Fact]
        public void FileListingParsesAndWritesBack()
        {
            // Only the two file elements that carry a name end up in Files.
            OBEXFileListing listing = new OBEXFileListing(new MemoryStream(Encoding.UTF8.GetBytes(Listing)));
            Assert.Equal("1.0", listing.Version);
            // The parent-folder element marks the listing as not the root.
            Assert.False(listing.isRoot);
            OBEXFileRecord folder = Assert.Single(listing.Folders);
            Assert.True(folder.isFolder);
            // The trailing Z marks UTC, but Assert.Equal on DateTime compares ticks only, so a
            // DateTime without a kind matches.
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), folder.Modified);
            // DisplayName is the element's text when it has one and otherwise falls back to the
            // name, as b.bin shows.
            Assert.Equal(new[] { "Letter A", "b.bin" }, listing.Files.Select(f => f.DisplayName));
            OBEXFileRecord file = listing.Files[0];
            Assert.Equal("a.txt", file.RName);
            Assert.Equal(12u, file.Size);
            Assert.Equal(new DateTime(2025, 1, 1, 10, 11, 12), file.Created);
            // An empty other-perm is kept as an empty string, not null.
            Assert.Equal(new[] { "RW", "R", "", "me", "staff", "text/plain", "en" },
                new[] { file.UserPerm, file.GroupPerm, file.OtherPerm, file.Owner, file.Group, file.Type, file.Lang });

            MemoryStream written = new MemoryStream();
            // Writing and reading back must keep the version, the root flag and every record, and
            // the records are compared with Equals.
            listing.WriteXML(written);
            written.Position = 0;
            OBEXFileListing again = new OBEXFileListing(written);
            Assert.Equal("1.0", again.Version);
            Assert.False(again.isRoot);
            Assert.Equal(listing.Folders, again.Folders);
            Assert.Equal(listing.Files, again.Files);
        }

        [Fact]
        public void DeviceClassImages()
        {
            // The index for a major and minor class pair, with an optional offset added: 9 becomes
            // 19 with an offset of 10.
            Assert.Equal(9, CDeviceResx.CODImageIndex(2, 1));
            Assert.Equal(19, CDeviceResx.CODImageIndex(2, 1, 10));
            Assert.Equal("COD_PHONE_MINOR_CELLULAR", CDeviceResx.CODImageName(2, 1));
            // Minor bits 8 and 32 together map to the mask name, and a minor value with no entry
            // falls back to the bare "COD".
            Assert.Equal("COD_IMAGING_MINOR_CAMERA_MASK", CDeviceResx.CODImageName(6, 8 | 32));
            Assert.Equal("COD", CDeviceResx.CODImageName(2, 9));

            // The flag chooses the size, true giving 16 by 16 and false 32 by 32, whether the
            // lookup is by class or by resource name.
            Assert.Equal(new Size(16, 16), CDeviceResx.CODImage(2, 1, true).Size);
            Assert.Equal(new Size(32, 32), CDeviceResx.CODBitmap(6, 8, false).Size);
            Assert.Equal(new Size(32, 32), CDeviceResx.resourceImage("COD_LAN_MINOR_UNCLASSIFIED", false).Size);
            Assert.NotNull(CDeviceResx.CODIcon(2, 1, true));
            ImageList images = new ImageList();
            CDeviceResx.LoadCODImages(images, true);
            // LoadCODImages fills the list with 41 images.
            Assert.Equal(41, images.Images.Count);
        }

        [Fact]
        public void InputBoxReturnsTextOnOkAndNullOnCancel()
        {
            // Both widths are kept so that the dialog with an image can be compared with the plain
            // one.
            int plainWidth = 0, imageWidth = 0;
            using (new Answer(f => { plainWidth = f.Width; f.CancelButton.PerformClick(); }))
            {
                // Cancel returns null even though a default text was given.
                Assert.Null(InputBox.Show("New folder", "Name:", "x"));
            }
            // The text box is found by its control name Txt, and OK returns what it holds.
            using (new Answer(f => { imageWidth = f.Width; f.Controls["Txt"].Text = "Photos"; f.AcceptButton.PerformClick(); }))
            {
                Assert.Equal("Photos", InputBox.Show("New folder", "Name:", "x", new Bitmap(32, 32)));
            }
            // An image makes the dialog 26 pixels wider.
            Assert.Equal(plainWidth + 26, imageWidth);
        }

        [Fact]
        public unsafe void ListviewStyleAndColumnWidth()
        {
            using (ListView list = new ListView())
            {
                // Reading Handle creates the window that the raw messages below are sent to.
                void* handle = list.Handle.ToPointer();
                // A style bit is set first through a raw message, so the next assertion shows that
                // the double buffer call adds its own bit, giving 0x10020, and keeps the 0x20
                // already set.
                Module1.SendMessageW(handle, 4150, 0, 0x20);
                @base.Listview_DoubleBuffer(list);
                Assert.Equal(0x10020, Module1.SendMessageW(handle, 4151, 0, 0));

                // The width set on column 2 is read back through another raw message.
                @base.Listview_SetColumnWidth(list, 2, 150);
                Assert.Equal(150, Module1.SendMessageW(handle, 4125, 2, 0));
            }
            // A pinned .NET string ends in a null character, which lets toStr read it from a bare
            // pointer.
            fixed (char* text = "abc")
            {
                Assert.Equal("abc", @base.toStr(text));
            }
        }
    }
}
