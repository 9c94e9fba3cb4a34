using System.Drawing;
using System.Windows.Forms;

namespace NBNL
{
    partial class Login
    {
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox { Name = "textBox1", Location = new Point(12, 12), Size = new Size(200, 21) };
            this.textBox2 = new TextBox { Name = "textBox2", Location = new Point(12, 39), Size = new Size(200, 21), UseSystemPasswordChar = true };
            this.textBox3 = new TextBox { Name = "textBox3", Location = new Point(12, 66), Size = new Size(200, 21) };
            this.button1 = new Button { Name = "button1", Location = new Point(218, 12), Size = new Size(90, 48), Text = "로그인" };
            this.button2 = new Button { Name = "button2", Location = new Point(218, 64), Size = new Size(90, 25), Text = "회원가입" };
            this.label1 = new Label { Name = "label1", Location = new Point(12, 96), Size = new Size(296, 20) };
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.ClientSize = new Size(320, 125);
            this.Controls.AddRange(new Control[] { this.textBox1, this.textBox2, this.textBox3, this.button1, this.button2, this.label1 });
            this.Name = "Login";
            this.Text = "NBNL";
        }

        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button button1;
        private Button button2;
        public Label label1;
    }
}
