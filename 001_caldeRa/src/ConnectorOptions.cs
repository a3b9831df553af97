namespace caldeRa
{
    internal class ConnectorOptions
    {
    }
}
