internal class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        ApplicationConfiguration.Initialize();
        // ÖNEMLİ: Artık Form1 değil, sadece Forms.AnaSayfa çalışacak
        Application.Run(new StokYonetimi.Forms.AnaSayfa());
    }
}
