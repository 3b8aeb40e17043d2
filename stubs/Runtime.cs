// Stand-in for the host CAD system's .NET API (command registration): only what src/ calls.
using System;

namespace Autodesk.AdvanceSteel.Runtime
{
    /// <summary>What the host calls when it loads and unloads a plug-in.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 1,
        UsePickSet = 2,
        RedrawAfter = 4
    }

    /// <summary>Marks a method that the host runs as a command under its global name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, string localName, CommandFlags flags)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }
}
