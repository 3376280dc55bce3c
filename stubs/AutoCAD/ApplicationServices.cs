// Stand-in for AutoCAD's managed API (not AutoCAD): the application, its drawings and their command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        // AutoCAD 2009 (R17.2)
        public static Version Version { get; } = new Version(17, 2, 51, 0);

        // Raised when AutoCAD waits for input; the stand-in has no message loop and never raises it.
#pragma warning disable 67
        public static event EventHandler Idle;
#pragma warning restore 67
    }

    public class DocumentCollection
    {
        private readonly List<Document> Documents = new List<Document>();

        public Document MdiActiveDocument { get; private set; }

        public int Count
        {
            get { return Documents.Count; }
        }

        // Opens the drawing as the active document (the stand-in does not read the file).
        public Document Open(string fileName)
        {
            MdiActiveDocument = new Document(Path.GetFullPath(fileName));
            Documents.Add(MdiActiveDocument);
            return MdiActiveDocument;
        }
    }

    public class Document
    {
        internal Document(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public Database Database { get; } = new Database();

        public Editor Editor { get; } = new Editor();

        // Runs a typed command, as AutoCAD does: the [CommandMethod] of that name in the loaded assemblies.
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // This stub runs the command at once and ignores activate and wrapUpInactiveDoc.
            // AutoCAD instead queues the string and runs it only after the current command
            // returns.
            if (echoCommand)
            {
                Editor.WriteMessage("Command: " + command + "\n");
            }

            string name = command.Trim().TrimStart('.', '_');
            string apiName = typeof(Document).Assembly.GetName().Name;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Plug-ins: the assemblies built against AutoCAD's API.
                if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(reference => reference.Name == apiName))
                {
                    continue;
                }

                foreach (Type type in assembly.GetExportedTypes())
                {
                    foreach (MethodInfo method in type.GetMethods())
                    {
                        CommandMethodAttribute attr = method.GetCustomAttribute<CommandMethodAttribute>();
                        if (attr != null && string.Equals(attr.GlobalName, name, StringComparison.OrdinalIgnoreCase))
                        {
                            method.Invoke(method.IsStatic ? null : Activator.CreateInstance(type), null);
                            return;
                        }
                    }
                }
            }

            Editor.WriteMessage("Unknown command \"" + name.ToUpper() + "\".\n");
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    // The command line: the stand-in writes it to standard output.
    public class Editor
    {
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}
