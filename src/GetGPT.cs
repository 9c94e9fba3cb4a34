using OpenAI_API;
using OpenAI_API.Chat;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

class GetGPT
{
    private static string vv;
    private static string apiKey;
    public static string Run(string driverURL, string v, string apikey)
    {
        vv = v;
        apiKey = apikey;

        string nresult = driverURL.Split(new[] { '=' })[1].Split(new[] { '&' })[0];
        string cresult = driverURL.Split(new[] { '=' })[2];

        return GetGPTValue(ExtraBlogPost((Environment.GetEnvironmentVariable("NBNL_BLOG_URL") ?? "https://blog.naver.com/") + nresult + "/" + cresult).ToArray());
    }

    static List<string> ExtraBlogPost(string targetURL)
    {
        ChromeDriverService driverService = ChromeDriverService.CreateDefaultService();
        ChromeOptions options = new ChromeOptions();

        driverService.HideCommandPromptWindow = true;

        options.AddArguments("disable-infobars");
        options.AddArguments("--disable-popup-blocking");
        options.AddArguments("--incognito");
        options.AddArguments("--headless");

        List<string> postLines = new List<string>();
        using (var driver = new ChromeDriver(driverService, options))
        {
            driver.Navigate().GoToUrl(targetURL);
            System.Threading.Thread.Sleep(1000);

            IWebElement mainframe = driver.FindElement(By.CssSelector("iframe"));
            driver.SwitchTo().Frame(mainframe);

            foreach (IWebElement de in driver.FindElements(By.CssSelector(".se-main-container")))
            {
                foreach (IWebElement de2 in de.FindElements(By.CssSelector(".se-component.se-text.se-l-default")))
                {
                    foreach (IWebElement de3 in de2.FindElements(By.CssSelector("p")))
                    {
                        string c = de3.Text;
                        postLines.Add(c);
                    }
                }
            }

            driver.SwitchTo().DefaultContent();
        }

        return postLines;
    }
    static string GetGPTValue(string[] postLines)
    {
        try
        {
            OpenAIAPI api = new OpenAIAPI(apiKey);
            api.ApiUrlFormat = Environment.GetEnvironmentVariable("NBNL_OPENAI_URL") ?? api.ApiUrlFormat;

            HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds(60);


            List<ChatMessage> messages = new List<ChatMessage>();
            messages.Add(new ChatMessage(ChatMessageRole.User, "\'"));    //가끔 GPT가 게시글을 인식하지 못해서 장난치는 문제 해결

            int TokenCount = 0;
            foreach (string postLine in postLines)
            {
                if (postLine.Equals(""))
                {
                    continue;
                }

                messages.Add(new ChatMessage(ChatMessageRole.User, postLine));
                TokenCount += postLine.Length;
                if (TokenCount > 3000)
                {
                    //Token Count 제한 (너무 긴 글은 API 인식에 오류 발생)
                    break;
                }
            }

            messages.Add(new ChatMessage(ChatMessageRole.User, "\'"));    //가끔 GPT가 게시글을 인식하지 못해서 장난치는 문제 해결

            messages.Add(new ChatMessage(ChatMessageRole.User, vv ?? "")); //게시글에 대한 질문

            ChatRequest chatRequest = new ChatRequest()
            {
                Model = "gpt-3.5-turbo-16k",            //GPT 3.5 Turbo 16k 모델
                Temperature = 0.3,                      //답변 자유도
                MaxTokens = 5000,                       //답변 최대 길이
                Messages = messages.ToArray()           //게시글 내용과 질문
            };

            Task<OpenAI_API.Chat.ChatResult> newTask = Task.Run(async () => await api.Chat.CreateChatCompletionAsync(chatRequest));

            newTask.Wait();

            string strResult = newTask.Result.ToString();
            return strResult.Replace("\"", ""); //받은 문자열에서 큰따옴표 제거 (작은 따옴표는 게시글 내용에 포함될 가능성이 높음)
        }
        catch
        {

        }
        return "";
    }
}
