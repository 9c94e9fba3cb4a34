using System;
using System.Windows.Forms;

namespace NBNL
{
    public partial class Main : Form
    {
        public Main()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            textBox4.Text = GetGPT.Run(textBox1.Text, textBox2.Text, textBox3.Text);
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
