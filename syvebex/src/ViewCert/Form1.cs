/*
 * On load opens the certificate choice dialog modally with "test" as its prompt text and ignores
 * the result.
 */
using System;
using System.Windows.Forms;

namespace ViewCert
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            FmUCNEC0301_SCN04 frm = new FmUCNEC0301_SCN04();
            frm.Msg = "test";
            frm.ShowDialog();
        }
    }
}
