/*
 * A settings dialog for the caldeRa add-in that holds a reference to the add-in object and a large
 * set of controls built by InitializeComponent. Construction stores the owner, builds the controls
 * and, only when the pro flag is true, runs ApplySettings. ApplySettings asks the owner to restore
 * two combo boxes and twelve check boxes from saved values, each looked up by the control's Name.
 * GetFunction gives callers a private copy of the owner's FunctionLines, so the form also serves
 * as a read path into the add-in's data. The owner is the state the methods share, and both
 * GetFunction and ApplySettings dereference it, so the constructor's owner argument must not be
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ExcelDna.Integration;
using caldeRa;

namespace caldeRa
{
    partial class AnalyticsSettingsForm : Form
    {
        /// <summary>
        /// The add-in instance passed to the constructor and assigned once there; it supplies
        /// FunctionLines to GetFunction and the restore helpers that ApplySettings calls.
        /// </summary>
        private caldeRa owner;
        private IContainer components;
        private TabControl tabControl;
        private TabPage settingsPage;
        private Control control2;
        private Control control3;
        private Control control4;
        private Control control5;
        private Control control6;
        private Control control7;
        private Control trackingIdField;
        private Control sampleRateField;
        private Control anonymizeIpCheck;
        private Control enableEcommerceCheck;
        private Control excludeAdminCheck;
        private Control customDimensionsBox;
        private Control control8;
        private Control control9;
        private Control control10;
        private Control control11;
        private Control control12;
        private Control control13;
        private Control control14;
        private Control control15;
        private Control control16;
        private Control control17;
        private Control control18;
        private Control control19;
        private Control control20;
        private Control control21;
        private Control control22;
        private Control control23;
        private Control control24;
        private Control control25;
        private Control control26;
        private Control control27;
        private Control control28;
        private Control control29;
        private Control control30;
        private Control referrerBox;
        private Control cookieDomainLabel;
        private Control pageTitleBox;
        private Control control31;
        private Control cookieExpiryLabel;
        private Control campaignSourceBox;
        private Control control32;
        private Control campaignMediumLabel;
        private Control campaignNameBox;
        private Control control33;
        private Control campaignTermLabel;
        private Control campaignContentLabel;
        private Control control34;
        private Control sessionTimeoutLabel;
        private Control hitTypeBox;
        private Control control35;
        private Control siteSpeedCheck;
        private Control linkAttributionCheck;
        private Control debugModeCheck;
        private Control control36;
        private Control userIdBox;
        private Control eventCategoryBox;
        private Control control37;
        private Control eventLabelLabel;
        private Control eventValueBox;
        private Control control38;
        private Control transactionIdBox;
        private Control transactionTotalBox;
        private Control control39;
        private Control shippingBox;
        private Control taxBox;
        private Control control40;
        private Control currencyBox;
        private Control productNameBox;
        private Control control41;
        private Control productSkuBox;
        private Control productCategoryBox;
        private Control control42;
        private Control productPriceBox;
        private Control screenResolutionBox;
        private Control control43;
        private Control languageBox;
        private Control viewportBox;
        private Control control44;
        private Control colorDepthBox;
        private Control javaEnabledCheck;
        private Control control45;
        private Control gaPropertyBox;
        private Control trackerNameBox;
        private Control clientIdBox;
        private Control sampleSetBox;
        private Control control46;
        private Control contentGroupBox;
        private Control experimentBox;
        private Control control47;
        private Control outboundLinkBox;
        private Control downloadExtBox;
        private Control control48;
        private Control dimensionBox;
        private Control metricBox;
        private Control control49;
        /// <summary>
        /// ApplySettings restores its selection using its Name as the lookup key, so renaming this
        /// control in the designer changes which saved value is found.
        /// </summary>
        private ComboBox modeComboBox;
        /// <summary>
        /// Every CheckBox field in this form, from here through enableNoticeBox, appears in the
        /// restore array in ApplySettings; a new CheckBox field is only restored in pro mode if it
        /// is added to that array too.
        /// </summary>
        private CheckBox enableAdvancedBox;
        private CheckBox enableOptionTwoBox;
        private CheckBox enableOptionThreeBox;
        private CheckBox enableOptionFourBox;
        private Control control50;
        private CheckBox checkBoxOne;
        private CheckBox checkBoxTwo;
        private CheckBox checkBoxThree;
        private Control notesBox;
        private Control hostnameBox;
        private Control timeoutBox;
        private CheckBox enableOptionFiveBox;
        private Control control51;
        private CheckBox checkBoxFour;
        private CheckBox checkBoxFive;
        private CheckBox checkBoxSix;
        private Control scriptUrlBox;
        private Control pathBox;
        private Control retryBox;
        private CheckBox enableNoticeBox;
        /// <summary>
        /// This is the second combo box that ApplySettings restores, keyed on its Name in the same
        /// way as modeComboBox.
        /// </summary>
        private ComboBox fieldSelectorBox;
        private Control portBox;
        private Control queueBox;
        private Control control52;
        private Control proxyBox;
        private Control batchSizeBox;
        private Control control53;
        private Control cacheBox;
        private Control throttleBox;
        private Control control54;
        private Control usernameBox;
        private Control passwordBox;
        private Control control55;
        private Control logLevelBox;
        private Control logPathBox;
        private Control protocolBox;
        private Control formatBox;
        private Control control56;
        private Control encodingBox;
        private Control delimiterBox;
        private Control control57;
        private Control headerBox;
        private Control footerBox;
        private Control control58;
        private Control patternBox;
        private Control prefixBox;
        private Control suffixBox;
        private Control control59;
        private Control localeBox;
        private Control timezoneBox;
        private Control control60;
        private Control control61;
        private Control control62;
        private Control control63;
        private Control control64;
        private Control regionBox;
        private Control control65;
        private Control scopeBox;
        private Control control66;
        private Control control67;
        private Control control68;
        private Control control69;
        private Control control70;
        private Control control71;
        private Control control72;
        private Control control73;
        private Control control74;
        private Control control75;
        private Control accountBox;
        private Control control76;
        private Control viewBox;
        private Control control77;
        private Control control78;
        private Control control79;
        private Control control80;

        /// <summary>
        /// The pro flag only decides whether saved values are loaded when the form is built; it is
        /// not stored on the form.
        /// </summary>
        internal AnalyticsSettingsForm(caldeRa owner, bool pro)
        {
            // The owner is assigned first because ApplySettings, which may run two lines later,
            // calls the owner's restore helpers.
            this.owner=owner;
            // ApplySettings reads the control fields and their Name properties, so it has to come
            // after InitializeComponent builds the controls.
            InitializeComponent();
            // When pro is false, nothing is loaded and each control keeps the state
            // InitializeComponent gave it.
            if(pro) ApplySettings();
        }

        /// <summary>
        /// Returns a new list holding the owner's FunctionLines entries in their original order, so
        /// callers can add, remove or sort without changing the add-in's own collection. The
        /// strings themselves are shared, not copied. If FunctionLines is empty the result is an empty
        /// list, never null.
        /// </summary>
        internal List<String> GetFunction()
        {
            List<String> ret = new List<String>();
            // Reads FunctionLines at call time, so later changes to the add-in's list are not reflected
            // in a list already returned. Each call takes a fresh snapshot.
            foreach(String s in owner.FunctionLines ) ret.Add(s);
            // For example, if FunctionLines holds "A" and "B", the result is a new two-item list
            // "A", "B". Adding "C" to it leaves the owner's collection at two items.
            return ret;
        }

        internal void SetProMode(bool proMode) {
  
        }

        /// <summary>
        /// Loads the saved settings in the owner's _variables, each stored under its control's
        /// name, into the mode combo and the option boxes. A missing or empty value leaves the
        /// control as it is; the restore helpers only ever tick a box.
        /// </summary>
        private void ApplySettings()
        {
            // The control's Name is the key passed to the owner, so a saved value is found only if
            // it was stored under exactly that Name.
            owner.RestoreComboSelection(modeComboBox.Name, modeComboBox);
            owner.RestoreComboSelection(fieldSelectorBox.Name, fieldSelectorBox);
            // The array lists all twelve check boxes so that each one goes through the same
            // restore call with its own Name as key. Any box left out of this array keeps its
            // InitializeComponent state even in pro mode.
            foreach (CheckBox box in new CheckBox[] { enableOptionTwoBox, enableOptionThreeBox, enableAdvancedBox,
                enableOptionFourBox, enableOptionFiveBox, enableNoticeBox,
                checkBoxOne, checkBoxTwo, checkBoxThree, checkBoxFour, checkBoxFive, checkBoxSix })
                owner.RestoreCheckBoxState(box.Name, box);
        }
    }
}
