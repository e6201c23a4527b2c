/// <summary>
/// Holds process-wide, mutable settings for the email extractor: comma-joined filter strings that
/// reject candidate addresses and links, the user agent, Accept header and 20000 ms timeout for
/// page requests, keyword strings that pick contact and then about pages, and a page-count value.
/// </summary>
public static class EmailSettings
{
    public static string SkipEmailContains = "@domain.com,@mydomain.com,you@,user@,email.com,example.com,sample.com";
    public static string SkipEmailStarts = "email@,you@,user@";
    public static string SkipEnds = ".png,.jpg,.jpeg,.gif,.bmp,.css,.js";
    public static int MinEmailLength = 6;



    public static string UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:11.0) Gecko/20100101 Firefox/11.0";
    public static string Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
    public static int Timeout = 20000;

    public static string ExtensionsToSkip = ".png,.jpg,.jpeg,.gif,.bmp,.css,.js,.pdf";

    public static string SkipURLContains = "tel:";
    public static string PreferedURlKeywords1 = "contact,kontakt";  //agar include ke pages me to dekho
    public static string PreferedURlKeywords2 = "about";// to agar 1 me nahi mila to ye khojo

    public static int URLLimit = 3;


}
