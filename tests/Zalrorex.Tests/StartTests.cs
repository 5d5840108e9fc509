/*
 * Checks the Main window: it must be an MDI container registered as "Main", each Logger menu item
 * must open its screen as an owned form, and saving in the language dialog must set
 * GlobalFunction.language.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalrorex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainOffersEveryScreen()
        {
            string[] opened = Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                Assert.True(main.IsMdiContainer);
                Assert.Same(main, Application.OpenForms["Main"]);
                ToolStripMenuItem logger = Ui.Get<ToolStripMenuItem>(main, "loggerToolStripMenuItem");
                foreach (ToolStripItem item in logger.DropDownItems)
                {
                    item.PerformClick();
                    // DoEvents after each click lets the new form register before the next item;
                    // the returned names must follow menu order.
                    Application.DoEvents();
                }
                Application.DoEvents();
                return main.OwnedForms.Select(f => f.GetType().Name).ToArray();
            });
            Assert.Equal(new[] { "ReadLogger", "GeneralInformation", "OffsetAmbient", "OffsetProbe", "OffsetRange", "LoggerTest", "ReadAllDataEeprom" }, opened);
        }

        [Fact]
        public void LanguageSaveSetsTheLanguage()
        {
            // Cleared first, so the final assertion shows that the save set the value.
            GlobalFunction.language = null;
            Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                // The answer is queued before the menu click, so it handles the dialog that the
                // click opens.
                Ui.Answer(form =>
                {
                    Assert.IsType<LanguageSetting>(form);
                    Ui.Get<Button>(form, "btnSave").PerformClick();
                    return true;
                });
                Ui.Get<ToolStripMenuItem>(main, "languageToolStripMenuItem").PerformClick();
            });
            Assert.Equal("English", GlobalFunction.language);
        }
    }
}
