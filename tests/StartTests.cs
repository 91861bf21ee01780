/*
 * Tests program start-up. It checks that StartInit can be called again and finds the current
 * Windows user with its group's rights and the owner organization. It checks that an unknown login
 * gets no rights, and that COMConnector.Setup saves a changed connection string entered through
 * its dialog. The assembly attribute turns off parallel runs, because all test classes share
 * Program's static state and the open forms.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lanrinix.InfoPower.TechnologicalConnection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TechnologicalConnection.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartInitFindsTheSeededUserAndTheRightsOfItsGroup()
        {
            Program.StartInit();
            // A second call must leave the same user and settings in place.
            Program.StartInit();

            Assert.Equal(Environment.UserName, Program.CurrentUser.Login);
            Assert.True(Utils.GetAccessFor(Edited.Spec));
            Assert.True(Utils.GetAccessFor(Edited.PIRAndSMR));
            Assert.NotNull(Program.CurrentUserSettings.DocumentElement);
            Assert.Equal(1, Program.OwnerOrganization.LegalEntityID);
        }

        [Fact]
        public void AUserNotInTheDatabaseGetsNoRights()
        {
            Program.StartInit();
            try
            {
                // A random login not in the database; the finally block reloads the real user so
                // later tests keep their rights.
                Program.LoadUser("nobody-" + Guid.NewGuid());
                Assert.Null(Program.CurrentUser);
                Assert.False(Utils.GetAccessFor(Edited.Aplication));
                Assert.NotNull(Program.CurrentUserSettings.DocumentElement);
            }
            finally
            {
                Program.LoadUser(Environment.UserName);
            }
        }

        [Fact]
        public void SetupSavesAChangedConnectionString()
        {
            string old = COMConnector.ConnectionString;
            // Setup returns true when the string changed and false when the same string is entered
            // again.
            string changed = old + ";Timeout=20";
            Assert.True(SetupWith(changed));
            Assert.Equal(changed, COMConnector.ConnectionString);
            Assert.False(SetupWith(changed));
            Assert.True(SetupWith(old));
            Assert.Equal(old, COMConnector.ConnectionString);
        }

        /// <summary>
        /// Setup shows a modal dialog. The timer waits for it, then stops itself so it answers only
        /// once, types the string and accepts.
        /// </summary>
        private static bool SetupWith(string connectionString)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dlg = Application.OpenForms.OfType<ConString.frm_connect>().FirstOrDefault();
                if (dlg == null)
                    return;
                timer.Stop();
                dlg.Controls.OfType<TextBox>().First().Text = connectionString;
                dlg.AcceptButton.PerformClick();
            };
            timer.Start();
            try
            {
                return COMConnector.Setup();
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
