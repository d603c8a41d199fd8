/*
 * Shows Form1 after setting Program's static mode flags, then checks the start page: the notes
 * text, the confirmation checkbox that gates Next, and, in create mode, the URL chosen by the
 * staging flag. NextTests also uses Show and Find through a static import.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace USBRecovery.Tests
{
    public class StartTests
    {
        // Main と同じく Form1 を作って表示する
        internal static Form1 Show(bool isCreate, bool isStaging)
        {
            // These flags are static, so they must be set before the Form1 constructor runs, and
            // they stay in force for later tests until they are set again.
            Program.isCreate = isCreate;
            Program.isStaging = isStaging;
            // A WindowsFormsSynchronizationContext on the test thread gives posted callbacks a
            // context that the DoEvents calls can then run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var frm1 = new Form1();
            frm1.Show();
            Application.DoEvents();
            return frm1;
        }

        internal static T Find<T>(Form frm, string name) where T : Control
        {
            // The search also covers nested controls, and Single throws if the name is missing or
            // appears twice, so a renamed control fails at once.
            return (T)frm.Controls.Find(name, true).Single();
        }

        [Fact]
        public void Start_ShowsNotesAndEnablesNextOnlyAfterConfirmation()
        {
            using (var frm1 = Show(false, false))
            {
                Assert.Equal(Program.AppName, frm1.Text);
                Assert.Contains("注意事項", Find<TextBox>(frm1, "textBox1").Text);
                Assert.False(Find<Panel>(frm1, "pnlCreate").Visible);
                Assert.False(Find<Button>(frm1, "btnBack").Enabled);
                Assert.False(Find<Button>(frm1, "btnNext").Enabled);

                var checkBox1 = Find<CheckBox>(frm1, "checkBox1");
                checkBox1.Checked = true;
                // Next follows the checkbox both ways, while Back stays disabled throughout.
                Assert.True(Find<Button>(frm1, "btnNext").Enabled);
                checkBox1.Checked = false;
                Assert.False(Find<Button>(frm1, "btnNext").Enabled);
                Assert.False(Find<Button>(frm1, "btnBack").Enabled);
            }
        }

        [Theory]
        [InlineData(false, ZipDownload.DownloadURL)]
        [InlineData(true, ZipDownload.DownloadURLStaging)]
        public void CreateMode_ShowsPanelWithUrlThatChkURLUnlocks(bool isStaging, string url)
        {
            using (var frm1 = Show(true, isStaging))
            {
                Assert.True(Find<Panel>(frm1, "pnlCreate").Visible);
                var txtURL = Find<TextBox>(frm1, "txtURL");
                Assert.Equal(url, txtURL.Text);
                Assert.True(txtURL.ReadOnly);

                var chkURL = Find<CheckBox>(frm1, "chkURL");
                // OnClick is protected, so reflection calls it to run the checkbox's click
                // handling without a mouse event, and two calls should unlock the URL field and
                // then lock it again.
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                onClick.Invoke(chkURL, new object[] { System.EventArgs.Empty });
                Assert.False(txtURL.ReadOnly);
                onClick.Invoke(chkURL, new object[] { System.EventArgs.Empty });
                Assert.True(txtURL.ReadOnly);
            }
        }
    }
}
