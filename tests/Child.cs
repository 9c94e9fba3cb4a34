using System;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NBNL;

// The client as Program starts it, in a child process of ClientTests: clicks the Login window's button named by the
// argument, if any, then prints the answer shown in label1 or in a message box and quits.
static class Child
{
    [STAThread]
    static void Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        new Thread(() => Drive(args)) { IsBackground = true }.Start();
        typeof(Login).Assembly.EntryPoint.Invoke(null, null);
    }

    static void Drive(string[] args)
    {
        while (Login.login == null || !Login.login.IsHandleCreated)
            Thread.Sleep(100);
        Console.WriteLine(Login.login.Name);
        if (args.Length == 0)
            return;
        Login.login.Invoke(new MethodInvoker(() =>
        {
            Login.login.Controls["textBox1"].Text = "id";
            Login.login.Controls["textBox2"].Text = "pw";
            Login.login.Controls["textBox3"].Text = "code";
            ((Button)Login.login.Controls[args[0]]).PerformClick();
        }));
        while (true)
        {
            Thread.Sleep(100);
            foreach (Form form in Application.OpenForms)
            {
                object text = form == Login.login ? Login.login.label1.Text
                    : form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                if (!string.IsNullOrEmpty((string)text))
                {
                    Console.WriteLine(text);
                    Environment.Exit(0);
                }
            }
        }
    }
}
