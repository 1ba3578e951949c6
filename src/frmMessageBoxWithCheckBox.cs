/*
 * Yes/No dialog with an extra check box. The caller reads the answer from DialogResult after
 * ShowDialog and the box state from the internal chkOption field, as msgShow does.
 */
using System;
using System.Windows.Forms;

namespace RadioBox
{
    public partial class frmMessageBoxWithCheckBox : Form
    {
        public enum CheckBoxState { Checked, Unchecked }
        public enum CustomMessageBoxButtons { YesNo }
        public enum CustomMessageBoxIcons { Question }

        //-----Ja/Nein-Frage mit "nicht mehr fragen"-Box (chkOption); Antwort in DialogResult-----
        public frmMessageBoxWithCheckBox(string text, string caption, string checkText, CheckBoxState state, CustomMessageBoxButtons buttons, CustomMessageBoxIcons icon)
        {
            InitializeComponent();
            lblText.Text = text;
            Text = caption;
            chkOption.Text = checkText;
            // The box starts ticked only for CheckBoxState.Checked; any other state leaves it
            // clear.
            chkOption.Checked = state == CheckBoxState.Checked;
            picIcon.Image = Properties.Resources.Question;
        }
    }
}
