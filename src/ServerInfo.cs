class ServerInfo
{
    public static string ServerIP { get; } = "203.0.113.10";
    public static int ServerPort { get; } = 26635;
}
