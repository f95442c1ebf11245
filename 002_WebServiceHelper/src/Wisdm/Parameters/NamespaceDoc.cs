namespace VelviRa.WebServiceHelpers.Wisdm.Parameters
{
    /// <summary>
    /// The programs import this namespace; the parameter types themselves live in the service
    /// helper assemblies (WebServiceHelper.Wisdm.Parameters and WebServiceHelper.Wisdm.SMV.Parameters).
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
