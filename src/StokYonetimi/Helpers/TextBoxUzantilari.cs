/*
 * Adds a write-only PlaceholderText property to TextBox; assigning it places a grey label inside
 * the box and wires box events so the label hides and reappears as text and focus change.
 */
namespace StokYonetimi.Helpers
{
    // net48'de TextBox.PlaceholderText yok: kutu boş ve odakta değilken ipucunu
    // kutunun içindeki bir etikette gösterir; ipucu hiçbir zaman Text'e yazılmaz
    public static class TextBoxUzantilari
    {
        extension(TextBox kutu)
        {
            public string PlaceholderText
            {
                set
                {
                    Label ipucu = new Label
                    {
                        Text = value,
                        AutoSize = true,
                        ForeColor = SystemColors.GrayText,
                        Location = new Point(1, 1),
                        Cursor = Cursors.IBeam
                    };
                    // The label sits over the box's top-left corner, so clicks landing on it are
                    // passed on as focus to the box.
                    ipucu.Click += (s, e) => kutu.Focus();

                    // One shared handler re-checks visibility on every text or focus change.
                    EventHandler guncelle = (s, e) => ipucu.Visible = kutu.TextLength == 0 && !kutu.Focused;
                    kutu.TextChanged += guncelle;
                    kutu.GotFocus += guncelle;
                    kutu.LostFocus += guncelle;
                    kutu.Controls.Add(ipucu);
                }
            }
        }
    }
}
