using System;
using System.Windows.Forms;
using NBNL;
using Xunit;

// Job 6 against the blog and OpenAI chat stand-ins, with Debian's Chromium.
public class GetGPTTests : IDisposable
{
    readonly ClientTests.Lines blog = new ClientTests.Lines("python3", "-m http.server -b 127.0.0.1 -d stubs/blog 26636");
    readonly ClientTests.Lines chat = new ClientTests.Lines("python3", "stubs/openai.py");

    public GetGPTTests()
    {
        Environment.SetEnvironmentVariable("NBNL_BLOG_URL", "http://127.0.0.1:26636/");
        Environment.SetEnvironmentVariable("NBNL_OPENAI_URL", "http://127.0.0.1:26637/{0}/{1}");
    }

    public void Dispose()
    {
        blog.Stop();
        chat.Stop();
    }

    [Fact]
    public void MainAnswersFromThePost()
    {
        var main = new Main();
        main.Show();
        main.Controls["textBox1"].Text = "https://blog.naver.com/PostView.naver?blogId=sample&logNo=1";
        main.Controls["textBox2"].Text = "When does the bakery open?";
        main.Controls["textBox3"].Text = "key";
        ((Button)main.Controls["button1"]).PerformClick();
        Assert.Equal("The Sunrise bakery on Harbor Street opens at 7 am every day but Monday.", main.Controls["textBox4"].Text);
    }

    [Fact]
    public void ParagraphsPast3000CharactersAreNotSent()
    {
        Assert.StartsWith("long long", GetGPT.Run("https://blog.naver.com/PostView.naver?blogId=sample&logNo=3", "When does the museum open?", "key"));
    }
}
