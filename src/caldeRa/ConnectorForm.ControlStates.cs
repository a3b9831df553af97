/*
 * Decides whether the form can be saved from the selected profile, the account list and four check
 * boxes. It then enables OK or Cancel and makes that button the form's accept button.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace caldeRa
{
  internal partial class ConnectorForm : Form
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateControlStates()
    {
      bool canSave;
      // With the view box unchecked and the page box checked, either the profile or the event box
      // is enough. With both unchecked, profile and event must both be checked.
      if (caldeRa.IsNullOrEmpty(this.selectedProfileId) || caldeRa.GetObjectCount(caldeRa.GetListBoxItems(this.accountList)) == 0)
        canSave = false;
      else if (caldeRa.IsCheckBoxChecked(this.viewCheckBox))
        canSave = true;
      else if (caldeRa.IsCheckBoxChecked(this.pageCheckBox))
        canSave = caldeRa.IsCheckBoxChecked(this.profileCheckBox) || caldeRa.IsCheckBoxChecked(this.eventCheckBox);
      else
        canSave = caldeRa.IsCheckBoxChecked(this.profileCheckBox) && caldeRa.IsCheckBoxChecked(this.eventCheckBox);

      // The two branches pass opposite flags, so OK and Cancel are always toggled in opposite
      // directions.
      if (canSave)
      {
        galneLorSocialSharesFree.StatusForm.SetControlEnabled(this.cancelButton, false);
        galneLorSocialSharesFree.StatusForm.SetControlEnabled(this.okButton, true);
        AnalyticsSettingsForm.SetFormAcceptButton(this, this.okButton);
      }
      else
      {
        galneLorSocialSharesFree.StatusForm.SetControlEnabled(this.cancelButton, true);
        galneLorSocialSharesFree.StatusForm.SetControlEnabled(this.okButton, false);
        AnalyticsSettingsForm.SetFormAcceptButton(this, this.cancelButton);
      }
    }
  }
}
