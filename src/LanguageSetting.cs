/*
 * Lets the user pick a display language and stores it in the static GlobalFunction.language field,
 * where other code can read it. The dialog then closes.
 */
using System;
using System.Windows.Forms;

namespace Zalrorex
{
    public partial class LanguageSetting : Form
    {
        public LanguageSetting()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any selected item other than the three named languages is stored as English.
            switch (cbbLanguage.SelectedItem.ToString())
            {
                case "Spanish":
                    GlobalFunction.language = "Spanish";
                    break;
                case "Japanese":
                    GlobalFunction.language = "Japanese";
                    break;
                case "Korean":
                    GlobalFunction.language = "Korean";
                    break;
                default:
                    GlobalFunction.language = "English";
                    break;
            }
            Close();
        }

        private void LanguageSetting_Load(object sender, EventArgs e)
        {
            // Preselecting the first item, English, gives Save a selection to read.
            cbbLanguage.SelectedIndex = 0;
        }
    }
}
