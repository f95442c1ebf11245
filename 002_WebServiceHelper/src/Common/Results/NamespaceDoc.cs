namespace WebServiceHelper.Common.Results
{
    /// <summary>
    /// The SMV program imports this namespace; the answer types themselves live in
    /// WebServiceHelper.WebSrviceAnswers and in the service helper assemblies.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
