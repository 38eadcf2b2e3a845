/*
 * Fills a start page whose link labels either switch the parent container to another view or open
 * a topic in a compiled help file, and whose header reports license state. EnterView fetches
 * license data from the server through WrapServerCall and picks one of four header states:
 * current, expired, invalid, or unavailable. Only the invalid state shows the trial-license link.
 * The header labels are built by InitializeComponent in the constructor, so it must run before
 * EnterView writes to them.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;


using MilaRo;

using WindowsClient.Presentation.Views.Rules;
using WindowsClient.Presentation.Views.Users;
using WindowsClient.Presentation.Views.FObjects;
using WindowsClient.Presentation.Views.SAConfig;

namespace WindowsClient.Presentation.Views.Welcome {
    public partial class WelcomeView : WelcomeViewBase {
        /// <summary>
        /// Initializes a new instance of the <see cref="WelcomeView"/> class.
        /// </summary>
        public WelcomeView() {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base first, then reads the license each time the view is entered, so the
        /// header reflects the server's state at entry.
        /// </summary>
        public override void EnterView(object[] parameters) {
            base.EnterView(parameters);

            MilaRo.License lic = null;
            try {
                // Any exception, including the auth exceptions this flag asks WrapServerCall to
                // throw, is swallowed by the empty catch. A failed call therefore leaves lic null
                // and lands in the final branch.
                WrapServerCall(delegate { lic = Server.LicenseInformation; }, ServiceWrapperBehaviorFlags.ThrowAuthExceptions);
            } catch {

            }

            if (lic != null && lic.Valid) {
                // Compared against local time: a license whose expiration already passed counts as
                // expired even though Valid is true.
                if (lic.Expiration < DateTime.Now) {
                    LicenseInfo.Text = LocalizationProvider.GetToken("ExpiredLicenseEx");
                    LicenseInfoExplain.Text = LocalizationProvider.GetToken("ExpiredLicenseExplain");

                    TaskLicenseTrial.Visible = false;
                    LicenseInfo.ForeColor = System.Drawing.Color.Red;
                } else {
                    // Replaces the 12-point designer font with 8-point bold. No other branch
                    // restores it, so the smaller font persists on later entries into this view.
                    LicenseInfo.Font = new Font("Tahoma", 8f, FontStyle.Bold);
                    LicenseInfo.Text = string.Format(LocalizationProvider.GetToken("LicenseInfoEx"), lic.Owner);
                    // The expiration date is formatted as day/month/year, fixed regardless of
                    // culture, and fills the token's placeholder.
                    LicenseInfoExplain.Text = string.Format(LocalizationProvider.GetToken("LicenseInfoExplain"), lic.Expiration.ToString("dd/MM/yyyy"));
                    LicenseInfo.ForeColor = System.Drawing.SystemColors.WindowText;

                    TaskLicenseTrial.Visible = false;
                }
            } else if (lic != null && !lic.Valid) {
                // Reached when the server returned a license object that it marks not valid.
                LicenseInfo.Text = LocalizationProvider.GetToken("InvalidLicenseEx");
                LicenseInfoExplain.Text = LocalizationProvider.GetToken("InvalidLicenseExplain");

                // This is the only path that shows the trial link; every other path hides it.
                TaskLicenseTrial.Visible = true;
                LicenseInfo.ForeColor = System.Drawing.Color.Red;
            } else {
                // Reached when lic is null, whether the server returned none or the call failed.
                LicenseInfo.Text = LocalizationProvider.GetToken("LicenseError");
                LicenseInfoExplain.Text = LocalizationProvider.GetToken("LicenseErrorExplain");
                LicenseInfo.ForeColor = System.Drawing.SystemColors.WindowText;

                TaskLicenseTrial.Visible = false;
                LicenseInfo.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Handles the Paint event of the Separator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void Separator_Paint(object sender, PaintEventArgs e) {
            // Draws two 1-pixel lines across the sender's width, row 0 in the Control color and
            // row 1 in ControlLightLight. The cast requires that this handler be attached only to
            // PictureBox separators.
            e.Graphics.DrawLine(SystemPens.Control, new Point(0, 0), new Point(((PictureBox)sender).Width, 0));
            e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(0, 1), new Point(((PictureBox)sender).Width, 1));
        }

        /// <summary>
        /// Handles the LinkClicked event of the TaskLicense control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void TaskLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Passes no parameters; the target view's EnterView receives null.
            ParentContainer.NavigateTo(typeof(SALicenseView), null);
        }

        /// <summary>
        /// Handles the LinkClicked event of the TaskManageUsers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void TaskManageUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ParentContainer.NavigateTo(typeof(UserView), null);
        }

        private void TaskManageCidr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ParentContainer.NavigateTo(typeof(NetmaskView), null);
        }

        private void TaskManageRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ParentContainer.NavigateTo(typeof(RuleView), null);
        }

        private void HelpLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The text after the # selects a section inside the help page.
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/norlalor_configuracoes.html#licenciamento");
        }

        private void HelpAdminUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/norlalor_configuracoes.html#admin");
        }

        private void HelpCidr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/norlalor_objetos_rede.html");
        }

        private void HelpRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/norlalor_regras.html");
        }

        private void TaskLicenseTrial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The address comes from a localization token, so it can differ per language, and is
            // started as the process target.
            ProcessStartInfo LinkLicenseWeb = new ProcessStartInfo(LocalizationProvider.GetToken("TrialLicenseURl"));
            Process.Start(LinkLicenseWeb);
        }
    }
}
