// Stand-in for the ElreVia environment's engine and project (the host program is not rebuilt): one
// sample project that the File menu opens and closes, the frame whose active view is the navigator,
// and the navigator's nodes over the project's objects.
using _3S.ElreVia;
using _3S.ElreVia.Core;
using _3S.ElreVia.Core.Objects;
using _3S.ElreVia.NavigatorControl;
using ELREVIA.CommunicationManager;
using System;

namespace ElreViaHost
{
    public class HostEngine : IEngine, IProjectManager, IFrame
    {
        public IProjectManager Projects { get { return this; } }

        public IFrame Frame { get { return this; } }

        public IProject PrimaryProject { get; set; }

        public object ActiveView { get; set; }
    }

    /// <summary>
    /// A project with a device that holds an OPC UA server and an application.
    /// </summary>
    public class SampleProject : IProject
    {
        public int Handle { get { return 1; } }

        public ProjectObject Root { get; } = new ProjectObject("Device",
            new OpcUaServerObject("OPC UA Server", "urn:elrevia:sample-controller"),
            new ProjectObject("Application", new ProjectObject("Task configuration")));
    }

    public class ProjectObject
    {
        public ProjectObject(string name, params ProjectObject[] children)
        {
            Name = name;
            Children = children;
        }

        public string Name { get; }

        public ProjectObject[] Children { get; }
    }

    /// <summary>
    /// The object of a controller's OPC UA server, which knows the namespace of its nodes.
    /// </summary>
    public class OpcUaServerObject : ProjectObject, IProvidesOpcUaNamespaceURI
    {
        public OpcUaServerObject(string name, string namespaceUri) : base(name)
        {
            OpcUaNamespaceURI = namespaceUri;
        }

        public string OpcUaNamespaceURI { get; }
    }

    /// <summary>
    /// The navigator's node of one project object, which is loaded already.
    /// </summary>
    public class SVNode : ISVNode, IObjectToRead, IMetaObjectStub
    {
        public SVNode(ProjectObject projectObject)
        {
            Object = projectObject;
        }

        public object Object { get; }

        public Type ObjectType { get { return Object.GetType(); } }

        public IObjectToRead GetObjectToRead()
        {
            return this;
        }

        public IMetaObjectStub GetMetaObjectStub()
        {
            return this;
        }
    }
}
