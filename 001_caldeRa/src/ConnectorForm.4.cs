namespace caldeRa {
    internal partial class ConnectorForm : System.Windows.Forms.Form {
    }
}
