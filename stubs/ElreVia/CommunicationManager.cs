// Stand-in for the ElreVia environment's communication manager (not rebuilt): the interface only,
// implemented by the project objects of a controller that has an OPC UA server.
namespace ELREVIA.CommunicationManager
{
    /// <summary>
    /// A project object that knows the namespace URI of its OPC UA nodes.
    /// </summary>
    public interface IProvidesOpcUaNamespaceURI
    {
        string OpcUaNamespaceURI { get; }
    }
}
