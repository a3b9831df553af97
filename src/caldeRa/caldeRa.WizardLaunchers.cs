/*
 * Opens one of three modal dialog forms and hands back the string list the user built, or null if
 * the user cancels or an error occurs. Each launcher passes this object and the caller's initial
 * list to its form and applies ProMode before showing it. Holding Ctrl during the call sets
 * IsRunning first. Two helpers translate between profile names and ids by searching Reports, and
 * leave text that matches no profile unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object RunWizardAccounts(List<string> lstInit)
        {
            // The bitmask test also passes when Shift or Alt are held along with Ctrl. IsRunning
            // is only ever set to true here, never reset.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                IsRunning = true;
            }
            try
            {
                FilterVariables();
                ConnectorSettingsForm fWizard = new ConnectorSettingsForm(this, lstInit);
                fWizard.SetProMode(ProMode);
                // ShowDialog blocks until the form closes. Only an OK result yields a list; Cancel
                // or closing the window gives null.
                if (fWizard.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<string> function = fWizard.GetFunction();
                    // A form shown with ShowDialog is not disposed when it closes, so the result
                    // is read before the form is disposed.
                    fWizard.Dispose();
                    return function;
                }
                else
                {
                    fWizard.Dispose();
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Failures from FilterVariables, the form constructor or the dialog are reported
                // with a message box and return null. Callers therefore see an error the same way
                // they see a cancel.
                System.Windows.Forms.MessageBox.Show("Launcher error: " + ex.Message);
                return null;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object RunWizardCoreReports(List<string> lstInit)
        {
            // Same Ctrl check and result flow as the first launcher, with ConnectorForm as the
            // dialog.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                IsRunning = true;
            }
            try
            {
                FilterVariables();
                ConnectorForm fWizard = new ConnectorForm(this, lstInit);
                fWizard.SetProMode(ProMode);
                if (fWizard.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<string> function = fWizard.GetFunction();
                    fWizard.Dispose();
                    return function;
                }
                else
                {
                    fWizard.Dispose();
                    return null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Launcher error: " + ex.Message);
                return null;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object RunWizardConvertEA(List<string> lstInit)
        {
            // Same Ctrl check and result flow as the first launcher, with ConfigurationForm as the
            // dialog.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                IsRunning = true;
            }
            try
            {
                FilterVariables();
                ConfigurationForm fWizard = new ConfigurationForm(this, lstInit);
                fWizard.SetProMode(ProMode);
                if (fWizard.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<string> function = fWizard.GetFunction();
                    fWizard.Dispose();
                    return function;
                }
                else
                {
                    fWizard.Dispose();
                    return null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Launcher error: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The id of the first profile in Reports with this name; any other text comes back unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal string FindProfileIdByName(string name)
        {
            // If a profile named "Main" has Id "123", "Main" returns "123". An unmatched name such
            // as "xyz" returns "xyz".
            ProfileSummary profile = FindProfile(p => name == p.Name);
            return profile == null ? name : profile.Id;
        }

        /// <summary>
        /// The name of the profile in Reports with this id; any other text comes back unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal string GetDisplayName(string id)
        {
            ProfileSummary profile = FindProfile(p => id == p.Id);
            // This is the reverse of FindProfileIdByName. Applying the two in turn gets back the
            // original text only when names are unique.
            return profile == null ? id : profile.Name;
        }

        /// <summary>
        /// Searches accounts, then their web properties, then their profiles, in enumeration order,
        /// and stops at the first match. Any later duplicates are never seen.
        /// </summary>
        private ProfileSummary FindProfile(Predicate<ProfileSummary> match)
        {
            foreach (AccountSummary account in Reports)
                foreach (WebProperty property in account.WebProperties)
                    foreach (ProfileSummary profile in property.Profiles)
                        if (match(profile))
                            return profile;
            // Reached when Reports is empty or nothing matches. Both callers then return their
            // input.
            return null;
        }
    }
}
