using System;
using System.Collections;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NBNL;
using System.Net.Http;
using System.Diagnostics;

public class SSL_Connect
{
    private static Hashtable certificateErrors = new Hashtable();
    public static TcpClient client = null;
    public static SslStream sslStream = null;
    public static string rand_Hash = string.Empty;
    public static bool Islogin = false;

    public static void RunClient()
    {
        try
        {
            client = new TcpClient(ServerInfo.ServerIP, ServerInfo.ServerPort);
            sslStream = new SslStream(
            client.GetStream(),
            false,
            new RemoteCertificateValidationCallback(ValidateServerCertificate), null);

            try
            {
                sslStream.AuthenticateAsClient(client.Client.RemoteEndPoint.ToString().Split(':')[0],null, SslProtocols.None,false);
                // 서버 측 인증서를 확인합니다. 
                SendMessage("[HELLO]" + UserInfo.program);
            }
            catch (AuthenticationException)
            {
                client.Close();
                Environment.Exit(0);
            }
            new Thread(() => Stream()).Start();
            new Thread(() => HeartBeat()).Start();
        }
        catch (Exception)
        {
            Environment.Exit(0);
        }
    }

    public static void HeartBeat()
    {
        while (true)
        {
            Thread.Sleep(3000);
            SendMessage("PING");
        }
    }
    public static void Stream()
    {
        while (true)
        {
            string strMSG = ReadMessage(sslStream);
            if (strMSG.Length ==0)
            {
                break;
            }
            if (strMSG.Contains("[HELLO]"))
            {
                rand_Hash = strMSG.Substring(0,9);
                if(strMSG.Split(']')[1] != UserInfo.version)
                {
                    Process.Start("ClientUpdate.exe");
                    Environment.Exit(0);
                }
            }
            else if (strMSG.Contains("PONG"))
            {
                if (Islogin)
                {
                    string result = strMSG.Split('[')[1].Split(']')[0];
                    if(result=="False")
                    {
                        Environment.Exit(0);
                    }
                }
            }
            else if (strMSG.Contains("[LOGIN]"))
            {
                rand_Hash = strMSG.Substring(0, 9);
                if (strMSG.Contains("SUCCESS"))
                {
                    UserInfo.licesne = strMSG.Split(' ')[1].Split(' ')[0];
                    Islogin = true;
                    Msgbox("로그인에 성공하였습니다");
                }
                else if(strMSG.Contains("EXPIRATION"))
                {
                    UserInfo.licesne = strMSG.Split(' ')[1];
                    Msgbox("라이센스가 만료되었습니다");
                }
                else if (strMSG.Contains("NOTFOUND"))
                {
                    Msgbox("아이디 또는 비밀번호를 확인해주세요");
                }
                else if (strMSG.Contains("DUPLICATELOGIN"))
                {
                    Msgbox("이미 접속중인 아이디입니다");
                }
            }
            else if (strMSG.Contains("[REGISTER]"))
            {
                rand_Hash = strMSG.Substring(0, 9);
                if (strMSG.Contains("SUCCESS"))
                {
                    MessageBox.Show("회원가입에 성공하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (strMSG.Contains("EXIST USERNAME"))
                {
                    MessageBox.Show("이미 회원가입 되어있는 아이디 입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (strMSG.Contains("NOT CODE"))
                {
                    MessageBox.Show("대리점 코드를 확인해주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        sslStream.Close();
        client.Close();
        Environment.Exit(0);
    }
    public static void Msgbox(string strMsg)
    {

        Login.login.Invoke(new MethodInvoker(
        () =>
        {
            Login.login.label1.Text = strMsg;
            if(Islogin)
            {
                Login.login.Hide();
                new Main().Show();
            }

        }
        )
       );
    }
    public static void SendMessage(string strMsg)
    {
        while (true)
        {
            try
            {
                byte[] messsage = Encoding.UTF8.GetBytes((strMsg + "<EOF>"));
                sslStream.Write(messsage);
                sslStream.Flush();
            }
            catch (Exception err)
            {
                if (err.Message.Contains("write"))
                {
                    continue;
                }
                else
                {
                    Environment.Exit(0);
                }
            }
            break;
        }
    }
    public static string ReadMessage(SslStream sslStream)
    {
        try
        {
            byte[] buffer = new byte[2048 * 8];
            StringBuilder messageData = new StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(buffer, 0, buffer.Length);
                Decoder decoder = Encoding.UTF8.GetDecoder();
                char[] chars = new char[decoder.GetCharCount(buffer, 0, bytes)];
                decoder.GetChars(buffer, 0, bytes, chars, 0);
                messageData.Append(chars);
            } while (messageData.ToString().IndexOf("<EOF>") == -1 && bytes != 0);

            return messageData.ToString().Replace("<EOF>", "");
        }
        catch
        {
            return "ERROR";
        }

    }

    public static bool ValidateServerCertificate(
    object sender,
    X509Certificate certificate,
    X509Chain chain,
    SslPolicyErrors sslPolicyErrors)
    {
        string keyValue = Environment.GetEnvironmentVariable("NBNL_SERVER_CERT") ?? "SERVER_CERTIFICATE_PFX_BASE64_PLACEHOLDER";
        string password = "SERVER_CERTIFICATE_PASSWORD_PLACEHOLDER";
        var serverCert = new X509Certificate2(Convert.FromBase64String(keyValue), password);
        return serverCert.Equals(certificate);
    }

}
