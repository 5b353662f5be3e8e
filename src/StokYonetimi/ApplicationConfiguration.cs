// .NET 6+'da bu sınıfı bir kaynak üreteci yazar; net48'de olmadığı için elle yazıldı
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
