/*
 * A small modal prompt that returns a line of text. Every static Show overload forwards to the
 * five-argument one, which builds the form, applies the title, prompt, default text and image it
 * was given, runs it with ShowDialog and reads the text box back. setImage widens the form and
 * shifts each control right to make room for the picture docked on the left. The button handlers
 * only set DialogResult, and setting it is what ends the modal loop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BlueDorvidorGC
{
    //Simple InputBox-like form.
    public class InputBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Docked left and built 1 pixel wide, so it takes no visible room until setImage widens
        /// it.
        /// </summary>
        private System.Windows.Forms.PictureBox Img;
        private System.Windows.Forms.Label Lbl;
        private System.Windows.Forms.TextBox Txt;
        private System.Windows.Forms.Button BtnAccept;
        private System.Windows.Forms.Button BtnCancel;
        private System.ComponentModel.Container components;

        #region initializers
        /// <summary>
        /// Returns the entered text when the dialog ends with OK and null on Cancel or close, so an
        /// empty answer differs from a cancel. Null arguments keep the designer defaults. The form
        /// is disposed when it closes.
        /// </summary>
        public static string Show(IWin32Window owner, string title, string prompt, string default_text, Image img)
        {
            // The using block disposes the form as soon as the dialog has returned, so the text
            // must be read inside it.
            using (InputBox customBox = new InputBox()) {
                if (img != null) {
                    customBox.setImage(img);
                }
                if (title != null) {
                    customBox.Text = title;
                }
                if (prompt != null) {
                    customBox.Lbl.Text = prompt;
                }
                if (default_text != null) {
                    customBox.Txt.Text = default_text;
                }
                // Enter fires BtnAccept through AcceptButton and Esc fires BtnCancel through
                // CancelButton; closing from the title bar also ends with a result other than OK.
                DialogResult dgl = customBox.ShowDialog(owner);
                if (dgl == DialogResult.OK) {
                    return customBox.Txt.Text;
                } else {
                    return null;
                }
            }
        }
        /// <summary>
        /// Each overload passes null for what it omits, which leaves that designer default in
        /// place; the overloads without an owner pass a null owner to ShowDialog.
        /// </summary>
        public static string Show(IWin32Window owner, string title, string prompt, string default_text) {
            return Show(owner, title, prompt, default_text, null);
        }
        public static string Show(IWin32Window owner, string title, string prompt, Image img) {
            return Show(owner, title, prompt, null, img);
        }
        public static string Show(IWin32Window owner, string title, string prompt) {
            return Show(owner, title, prompt, null, null);
        }
        public static string Show(string title,string prompt, string default_text, Image img) {
            return Show(null, title, prompt, default_text, img);
        }
        public static string Show(string title,string prompt, string default_text) {
            return Show(null, title, prompt, default_text, null);
        }
        public static string Show(string title, string prompt, Image img) {
            return Show(null, title, prompt, null, img);
        }
        public static string Show(string title, string prompt) {
            return Show(null, title, prompt, null, null);
        }
        #endregion

        protected InputBox()
        {
            // If InitializeComponent throws, the half-built form is disposed before the exception
            // leaves the constructor.
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            } finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Must run after InitializeComponent. Example: a 32-pixel-wide image gives offset 38 and
        /// Img.Width 38; subtracting Lbl.X of 12 leaves 26, so the form grows by 26 and every
        /// control moves 26 right, which puts Lbl at 38.
        /// </summary>
        protected void setImage(Image AnImage)
        {
            int offset = AnImage.Width + 6;
            Img.Image = AnImage;
            Img.Width = offset;
            offset = offset - Lbl.Location.X;
            Size = new Size(Size.Width + offset, Size.Height);
            Lbl.Location = new Point(Lbl.Location.X + offset, Lbl.Location.Y);
            Txt.Location = new Point(Txt.Location.X + offset, Txt.Location.Y);
            BtnAccept.Location = new Point(BtnAccept.Location.X + offset, BtnAccept.Location.Y);
            BtnCancel.Location = new Point(BtnCancel.Location.X + offset, BtnCancel.Location.Y);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
            this.Lbl = new System.Windows.Forms.Label();
            this.Txt = new System.Windows.Forms.TextBox();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.Img = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Img)).BeginInit();
            this.SuspendLayout();
            // 
            // Lbl
            // 
            this.Lbl.AutoSize = true;
            this.Lbl.Location = new System.Drawing.Point(12, 9);
            this.Lbl.Name = "Lbl";
            this.Lbl.Size = new System.Drawing.Size(0, 13);
            this.Lbl.TabIndex = 0;
            this.Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Txt
            // 
            this.Txt.Location = new System.Drawing.Point(12, 25);
            this.Txt.Name = "Txt";
            this.Txt.Size = new System.Drawing.Size(280, 20);
            this.Txt.TabIndex = 1;
            // 
            // BtnAccept
            // 
            this.BtnAccept.Image = ((System.Drawing.Image)(resources.GetObject("BtnAccept.Image")));
            this.BtnAccept.Location = new System.Drawing.Point(136, 51);
            this.BtnAccept.Name = "BtnAccept";
            this.BtnAccept.Size = new System.Drawing.Size(75, 23);
            this.BtnAccept.TabIndex = 2;
            this.BtnAccept.UseVisualStyleBackColor = true;
            this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("BtnCancel.Image")));
            this.BtnCancel.Location = new System.Drawing.Point(217, 51);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // Img
            // 
            this.Img.Dock = System.Windows.Forms.DockStyle.Left;
            this.Img.Location = new System.Drawing.Point(0, 0);
            this.Img.Name = "Img";
            this.Img.Size = new System.Drawing.Size(1, 84);
            this.Img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Img.TabIndex = 4;
            this.Img.TabStop = false;
            // 
            // InputBox
            // 
            this.AcceptButton = this.BtnAccept;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(304, 84);
            this.Controls.Add(this.Img);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnAccept);
            this.Controls.Add(this.Txt);
            this.Controls.Add(this.Lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.Img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            // BtnAccept has no DialogResult in the designer, so this assignment is what closes the
            // dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container when one exists, then lets the base Form dispose its child
            // controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
