// Stand-in for AutoCAD's managed API (not AutoCAD): a drawing's database, as far as plotting it needs.
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    public struct ObjectId
    {
        internal readonly DBObject Object;

        internal ObjectId(DBObject obj)
        {
            Object = obj;
        }
    }

    public class DBObject
    {
        public ObjectId ObjectId
        {
            get { return new ObjectId(this); }
        }
    }

    // A new drawing's database: one layout, model space, which is current.
    public class Database
    {
        internal readonly Dictionary<string, Layout> Layouts = new Dictionary<string, Layout> { { "Model", new Layout(true) } };

        internal string CurrentLayout = "Model";

        public TransactionManager TransactionManager { get; } = new TransactionManager();
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    // The stand-in changes nothing in a transaction: it hands out the objects themselves.
    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            // The mode is ignored here, so an object asked for ForRead can still be changed;
            // AutoCAD opens it read-only and throws when it is modified.
            return id.Object;
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class PlotSettings : DBObject
    {
        public PlotSettings(bool modelType)
        {
            ModelType = modelType;
        }

        public bool ModelType { get; private set; }

        public string PlotConfigurationName { get; internal set; } = "None";

        /// <summary>
        /// Copies only the model flag and the device name; AutoCAD's CopyFrom copies every plot
        /// setting of the source.
        /// </summary>
        public void CopyFrom(PlotSettings source)
        {
            ModelType = source.ModelType;
            PlotConfigurationName = source.PlotConfigurationName;
        }
    }

    public class Layout : PlotSettings
    {
        internal Layout(bool modelType) : base(modelType)
        {
        }
    }

    // The layouts of the active drawing.
    public class LayoutManager
    {
        public static LayoutManager Current
        {
            get { return new LayoutManager(); }
        }

        private readonly Database Db = Application.DocumentManager.MdiActiveDocument.Database;

        public string CurrentLayout
        {
            get { return Db.CurrentLayout; }
        }

        public ObjectId GetLayoutId(string name)
        {
            return Db.Layouts[name].ObjectId;
        }
    }

    public class PlotSettingsValidator
    {
        public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();

        public void SetPlotConfigurationName(PlotSettings plotSet, string plotDeviceName, string mediaName)
        {
            plotSet.PlotConfigurationName = plotDeviceName;
        }
    }
}
