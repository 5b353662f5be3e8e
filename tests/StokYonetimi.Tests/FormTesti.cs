/*
 * Base class for the form tests: each instance makes its own temp folder and points
 * SQLCLIENT_STUB_DATA at it, so the first connection builds a fresh database there, and Dispose
 * clears the variable and deletes the folder. UI runs a test body on a new STA thread. Senaryo
 * answers windows as they open: a 50 ms WinForms timer looks at the newest open form and runs the
 * next queued step when its type name matches, while Calistir runs the action that opens them.
 * Parallel runs are off because the environment variable is shared by the whole process.
 */
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Data.SqlClient;
using StokYonetimi.Forms;
using StokYonetimi.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StokYonetimi.Tests
{
    // Her test yeni bir veritabanıyla (SQLCLIENT_STUB_DATA) ve kendi UI iş parçacığında çalışır
    public abstract class FormTesti : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so the random Guid gives every test its own folder
        /// and database.
        /// </summary>
        protected readonly string Klasor = Path.Combine(Path.GetTempPath(), "stok-" + Guid.NewGuid().ToString("N"));

        protected FormTesti()
        {
            Directory.CreateDirectory(Klasor);
            Environment.SetEnvironmentVariable("SQLCLIENT_STUB_DATA", Klasor);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SQLCLIENT_STUB_DATA", null);
            Directory.Delete(Klasor, true);
        }

        protected static void UI(Action govde) => UI(() => { govde(); return 0; });

        protected static T UI<T>(Func<T> govde)
        {
            T sonuc = default;
            Exception hata = null;
            Thread thread = new Thread(() =>
            {
                try { sonuc = govde(); }
                catch (Exception ex) { hata = ex; }
            });
            // Windows Forms controls and message boxes need a single-threaded apartment; the
            // calling thread waits in Join until the body ends.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // ExceptionDispatchInfo keeps the original stack trace, so an assertion failing on the
            // UI thread fails the test itself.
            if (hata != null) ExceptionDispatchInfo.Capture(hata).Throw();
            return sonuc;
        }

        // Ana Sayfa'yı açıp düğmesine basar; açılan T formunda eylemi çalıştırıp formu kapatır
        protected static List<string> AnaSayfadan<T>(string dugme, Action<T> eylem, Action<Senaryo> sonrakiler = null) where T : Form
        {
            // The step closes the form after its action so the click that opened it can return and
            // the run can finish.
            Senaryo senaryo = new Senaryo().Form<T>(f => { eylem(f); f.Close(); });
            sonrakiler?.Invoke(senaryo);
            using AnaSayfa ana = new AnaSayfa();
            ana.Show();
            return senaryo.Calistir(() => Tikla(ana, dugme));
        }

        /// <summary>
        /// Reads a private instance field by its exact designer name; a wrong name makes GetField
        /// return null and the call throw.
        /// </summary>
        protected static T Al<T>(object form, string ad) =>
            (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        protected static void Tikla(object form, string dugme) => Al<Button>(form, dugme).PerformClick();

        protected static void SqlCalistir(string sql)
        {
            using SqlConnection conn = DbHelper.GetConnection();
            conn.Open();
            using SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }

        protected static DataTable Tablo(string sql)
        {
            using SqlConnection conn = DbHelper.GetConnection();
            conn.Open();
            using SqlCommand cmd = new SqlCommand(sql, conn);
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        // Açılan pencerelere sırayla yanıt verir: sıradaki adım, en üstteki form o türdense çalışır
        protected sealed class Senaryo
        {
            private static readonly FieldInfo MesajMetni = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

            private readonly Queue<(string tur, Action<Form> eylem)> adimlar = new();
            private readonly System.Windows.Forms.Timer zamanlayici = new System.Windows.Forms.Timer { Interval = 50 };
            private DateTime sonAdim;
            private string beklenmeyen;
            private Exception hata;
            private readonly List<string> mesajlar = new();

            public Senaryo() => zamanlayici.Tick += Isle;

            private void Isle(object sender, EventArgs e)
            {
                // The last entry in OpenForms is taken as the topmost window; with nothing open
                // the tick does nothing.
                Form ust = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (ust == null) return;
                // Only the head of the queue is compared, so steps must be listed in the order
                // their windows appear, nested windows included.
                if (adimlar.Count > 0 && ust.GetType().Name == adimlar.Peek().tur)
                {
                    sonAdim = DateTime.Now;
                    // Mono, bir Tick sürerken aynı zamanlayıcıyı çalıştırmaz: adımın açtığı pencereleri yenisi karşılar
                    using System.Windows.Forms.Timer alt = new System.Windows.Forms.Timer { Interval = 50 };
                    alt.Tick += Isle;
                    alt.Start();
                    try { adimlar.Dequeue().eylem(ust); }
                    catch (Exception ex) { hata ??= ex; ust.Close(); }
                }
                else if (DateTime.Now - sonAdim > TimeSpan.FromSeconds(10))
                {
                    beklenmeyen ??= "beklenmeyen pencere: " + (ust.GetType() == MesajMetni.DeclaringType ? MesajMetni.GetValue(ust) : ust.Name);
                    ust.Close();
                }
            }

            public Senaryo Form<T>(Action<T> eylem) where T : Form
            {
                adimlar.Enqueue((typeof(T).Name, f => eylem((T)f)));
                return this;
            }

            public Senaryo Mesaj(DialogResult cevap = DialogResult.OK)
            {
                adimlar.Enqueue(("MessageBoxForm", f =>
                {
                    mesajlar.Add((string)MesajMetni.GetValue(f));
                    // Setting DialogResult closes a modal dialog with that answer.
                    f.DialogResult = cevap;
                }));
                return this;
            }

            public List<string> Calistir(Action eylem)
            {
                sonAdim = DateTime.Now;
                zamanlayici.Start();
                // This call blocks while modal windows are open; the timer ticks run inside their
                // message loops.
                eylem();
                zamanlayici.Stop();
                // A step's own exception is reported first, then a stray window, then steps whose
                // window never appeared.
                if (hata != null) ExceptionDispatchInfo.Capture(hata).Throw();
                Assert.Null(beklenmeyen);
                Assert.Empty(adimlar);
                return mesajlar;
            }
        }
    }
}
