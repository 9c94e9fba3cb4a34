using System.Drawing;
using System.Windows.Forms;

namespace NBNL
{
    partial class Main
    {
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox { Name = "textBox1", Location = new Point(12, 12), Size = new Size(460, 21) };
            this.textBox2 = new TextBox { Name = "textBox2", Location = new Point(12, 39), Size = new Size(460, 21) };
            this.textBox3 = new TextBox { Name = "textBox3", Location = new Point(12, 66), Size = new Size(364, 21), UseSystemPasswordChar = true };
            this.button1 = new Button { Name = "button1", Location = new Point(382, 64), Size = new Size(90, 25), Text = "질문하기" };
            this.textBox4 = new TextBox { Name = "textBox4", Location = new Point(12, 93), Size = new Size(460, 200), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.ClientSize = new Size(484, 305);
            this.Controls.AddRange(new Control[] { this.textBox1, this.textBox2, this.textBox3, this.button1, this.textBox4 });
            this.Name = "Main";
            this.Text = "NBNL";
            this.FormClosed += new FormClosedEventHandler(this.Main_FormClosed);
        }

        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private Button button1;
    }
}
