class UserInfo
{

    public static string username { get; set; }
    public static string password { get; set; }
    public static string licesne { get; set; }
    public static string program = "NBNL_MF";
    public static string version = "1.0.1";

}
