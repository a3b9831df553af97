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
      // Incomplete settings or an empty account list rule out saving, whatever is selected.
      if (IsIncomplete(this.accountSettings) || GetCount(GetItems(this.accountList)) == 0)
        canSave = false;
      else if (IsActive(this.isViewSelected))
        canSave = true;
      else if (IsActive(this.addButton))
        canSave = IsActive(this.isProfileSelected) || IsActive(this.eventCheckBox);
      else
        canSave = IsActive(this.isProfileSelected) && IsActive(this.eventCheckBox);

      if (canSave)
      {
        SetEnabled(this.cancelButton, false);
        SetEnabled(this.saveButton2, true);
        SetAcceptButton((Control) this, this.saveButton2);
      }
      else
      {
        SetEnabled(this.cancelButton, true);
        SetEnabled(this.saveButton2, false);
        SetAcceptButton((Control) this, this.cancelButton);
      }
    }
  }
}
