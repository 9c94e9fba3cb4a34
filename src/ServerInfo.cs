class ServerInfo
{
    public static string ServerIP { get; } = System.Environment.GetEnvironmentVariable("NBNL_SERVER_IP") ?? "203.0.113.10";
    public static int ServerPort { get; } = 26635;
}
