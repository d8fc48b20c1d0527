/*
 * Lets the user choose which list columns are visible. Details_FORM fills a checklist from column
 * headers and their current flags, keeps the first entry checked whatever the user does, and
 * offers select-all, clear, invert and a fixed default set, none of which touch entry 0. After the
 * dialog closes the caller reads ColumnStat, which gives the edited flags only when the dialog
 * ended with OK. FileSorter is a list-view sorter that reports six columns to its base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.ExceptionServices;

using BlueDorvidorNET;
using BlueDorvidorGUI;





namespace BlueFTP
{
public class Details_FORM: Form
{
    /// <summary>
    /// Working copy of the flags, cloned so the caller's array stays unchanged while the dialog is
    /// open; ColumnStat writes the checked states into it and returns this same array.
    /// </summary>
    private bool[] ret_stat;

    private CheckedListBox ChkList;
    private Button BtnOk;
    private Button BtnCancel;
    private Button BtnSelectAll;
    private Button BtnClearAll;
    private Button BtnInvert;
    private Button BtnDefault;
    private System.ComponentModel.Container components;



    //
    // Constructor:
    //

    public Details_FORM(ColumnHeader[] HColumns, bool[] BColumns)
    {
        // Set only after every step succeeds; if InitializeComponent or the loop throws, the
        // finally block disposes the half-built form and the exception still reaches the caller.
        bool alive = false;
        try
        {
            this.InitializeComponent();
            this.ret_stat = (bool[])BColumns.Clone();
            // BColumns needs at least as many entries as HColumns, and HColumns must not be empty,
            // because item 0 is checked right after.
            for (int i = 0; i < HColumns.Length; i++)
            {
                this.ChkList.Items.Add(HColumns[i].Text, BColumns[i]);
            }
            this.ChkList.SetItemChecked(0, true);
            alive = true;
        }
        finally
        {
            if (!alive) base.Dispose(true);
        }
    }



    //
    // Properties:
    //

    public bool[] ColumnStat
    {
        get
        {
            // Any other result gives null, so the caller can keep its previous flags.
            if (this.DialogResult == DialogResult.OK)
            {
                for (int i = 0; i < ChkList.Items.Count; i++)
                {
                    this.ret_stat[i] = ChkList.GetItemChecked(i);
                }
                // Entry 0 is forced on again even though ChkList_ItemCheck already blocks
                // unchecking it.
                this.ret_stat[0] = true;
                return this.ret_stat;
            }
            return null;
        }
    }



    //
    // Methods:
    //

    private void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Details_FORM));
        this.ChkList = new System.Windows.Forms.CheckedListBox();
        this.BtnOk = new System.Windows.Forms.Button();
        this.BtnCancel = new System.Windows.Forms.Button();
        this.BtnSelectAll = new System.Windows.Forms.Button();
        this.BtnClearAll = new System.Windows.Forms.Button();
        this.BtnInvert = new System.Windows.Forms.Button();
        this.BtnDefault = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.ChkList.CheckOnClick = true;
        this.ChkList.FormattingEnabled = true;
        resources.ApplyResources(this.ChkList, "ChkList");
        this.ChkList.Name = "ChkList";
        this.ChkList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ChkList_ItemCheck);
        this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        resources.ApplyResources(this.BtnOk, "BtnOk");
        this.BtnOk.Name = "BtnOk";
        this.BtnOk.UseVisualStyleBackColor = true;
        this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.BtnCancel, "BtnCancel");
        this.BtnCancel.Name = "BtnCancel";
        this.BtnCancel.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.BtnSelectAll, "BtnSelectAll");
        this.BtnSelectAll.Name = "BtnSelectAll";
        this.BtnSelectAll.UseVisualStyleBackColor = true;
        this.BtnSelectAll.Click += new EventHandler(this.BtnSelectAll_Click);
        resources.ApplyResources(this.BtnClearAll, "BtnClearAll");
        this.BtnClearAll.Name = "BtnClearAll";
        this.BtnClearAll.UseVisualStyleBackColor = true;
        this.BtnClearAll.Click += new System.EventHandler(this.BtnClearAll_Click);
        resources.ApplyResources(this.BtnInvert, "BtnInvert");
        this.BtnInvert.Name = "BtnInvert";
        this.BtnInvert.UseVisualStyleBackColor = true;
        this.BtnInvert.Click += new System.EventHandler(this.BtnInvert_Click);
        resources.ApplyResources(this.BtnDefault, "BtnDefault");
        this.BtnDefault.Name = "BtnDefault";
        this.BtnDefault.UseVisualStyleBackColor = true;
        this.BtnDefault.Click += new System.EventHandler(this.BtnDefault_Click);
        this.AcceptButton = this.BtnOk;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.BtnCancel;
        this.Controls.Add(this.BtnDefault);
        this.Controls.Add(this.BtnInvert);
        this.Controls.Add(this.BtnClearAll);
        this.Controls.Add(this.BtnSelectAll);
        this.Controls.Add(this.BtnCancel);
        this.Controls.Add(this.BtnOk);
        this.Controls.Add(this.ChkList);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "Details_FORM";
        this.ResumeLayout(false);
    }

    private void ChkList_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        // ItemCheck fires for both clicks and SetItemChecked calls, so this catches every attempt
        // to clear the first entry.
        if (e.Index == 0)
        {   // Deve essere sempre checkato.
            e.NewValue = CheckState.Checked;
        }
    }

    private void BtnSelectAll_Click(object sender, EventArgs e)
    {
        // Starting at 1 leaves the always-on first entry alone; clear and invert use the same
        // bound.
        for (int i = 1; i < ChkList.Items.Count; i++)
        {
            ChkList.SetItemChecked(i, true);
        }
    }

    private void BtnClearAll_Click(object sender, EventArgs e)
    {
        for (int i = 1; i < ChkList.Items.Count; i++)
        {
            ChkList.SetItemChecked(i, false);
        }
    }

    private void BtnInvert_Click(object sender, EventArgs e)
    {
        for (int i = 1; i < ChkList.Items.Count; i++)
        {
            ChkList.SetItemChecked(i, !ChkList.GetItemChecked(i));
        }
    }

    /// <summary>
    /// Clears entries 1 onward and then checks 1, 2, 5 and 10, so the list needs at least 11
    /// columns or SetItemChecked throws.
    /// </summary>
    private void BtnDefault_Click(object sender, EventArgs e)
    {
        this.BtnClearAll_Click(sender, e);
        ChkList.SetItemChecked(1, true);
        ChkList.SetItemChecked(2, true);
        ChkList.SetItemChecked(5, true);
        ChkList.SetItemChecked(10, true);
    }

    [HandleProcessCorruptedStateExceptions()]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // base.Dispose sits in finally, so the form is still disposed if disposing the
            // container throws.
            try
            {
                this.DisposeComponents();
            }
            finally
            {
                base.Dispose(true);  
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}





//////////////////////////////////////////////////////////////////////////





internal class FileSorter: AListviewSorter, System.Collections.IComparer
{
    public FileSorter(int Column, bool Ascending) : base(Column, Ascending)
    {
    }

    public FileSorter()
    {
    }

    protected override int ColCount()
    {
        // Six is the column count handed to AListviewSorter.
        return 6;
    }
}
}
