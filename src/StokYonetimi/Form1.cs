/*
 * A plain form with no behavior beyond its generated setup.
 */
namespace StokYonetimi
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
