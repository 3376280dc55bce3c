// Stand-in for AutoCAD's managed API (not AutoCAD): the runtime types that a plug-in uses.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    // What AutoCAD calls when it loads and unloads a plug-in.
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    // Marks a method as the command of that name.
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }
}
