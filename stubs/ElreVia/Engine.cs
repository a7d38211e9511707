// Stand-in for the ElreVia environment's engine, projects, frame and navigator interfaces (the host
// program is not rebuilt): only the members that the plug-in calls.
using _3S.ElreVia.Core.Objects;
using System;
using System.Collections.Generic;

namespace _3S.ElreVia
{
    /// <summary>
    /// The host's main frame.
    /// </summary>
    public interface IFrame
    {
        /// <summary>
        /// The view that has the focus, for example the navigator.
        /// </summary>
        object ActiveView { get; }
    }
}

namespace _3S.ElreVia.Core
{
    /// <summary>
    /// The host's engine.
    /// </summary>
    public interface IEngine
    {
        IProjectManager Projects { get; }

        IFrame Frame { get; }
    }
}

namespace _3S.ElreVia.Core.Objects
{
    /// <summary>
    /// The open projects.
    /// </summary>
    public interface IProjectManager
    {
        /// <summary>
        /// Null when no project is open.
        /// </summary>
        IProject PrimaryProject { get; }
    }

    public interface IProject
    {
        int Handle { get; }
    }

    /// <summary>
    /// A loaded project object.
    /// </summary>
    public interface IObjectToRead
    {
        object Object { get; }
    }

    /// <summary>
    /// What is known of a project object without loading it.
    /// </summary>
    public interface IMetaObjectStub
    {
        Type ObjectType { get; }
    }
}

namespace _3S.ElreVia.NavigatorControl
{
    /// <summary>
    /// A node of the navigator's tree, standing for one project object.
    /// </summary>
    public interface ISVNode
    {
        IObjectToRead GetObjectToRead();

        IMetaObjectStub GetMetaObjectStub();
    }

    /// <summary>
    /// The navigator view.
    /// </summary>
    public interface INavigatorControl3
    {
        IEnumerable<ISVNode> SelectedSVNodes { get; }
    }
}
