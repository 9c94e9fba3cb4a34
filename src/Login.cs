using System;
using System.Windows.Forms;

namespace NBNL
{
    public partial class Login : Form
    {
        public static Login login;

        public Login()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UserInfo.username = textBox1.Text;
            UserInfo.password = textBox2.Text;
            SSL_Connect.SendMessage(SSL_Connect.rand_Hash + "[LOGIN]" + UserInfo.username + " " + UserInfo.password);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SSL_Connect.SendMessage(SSL_Connect.rand_Hash + "[REGISTER]" + textBox1.Text + " " + textBox2.Text + " " + textBox3.Text);
        }
    }
}
