// Stand-in for the host CAD system's .NET API (drawing files): only what src/ calls. A caller
// builds a drawing's block table and saves it under a path; ReadDwgFile reads it back from there.
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    public enum FileOpenMode
    {
        OpenForReadAndAllShare
    }

    public readonly struct ObjectId
    {
        internal ObjectId(DBObject target)
        {
            Target = target;
        }

        internal DBObject Target { get; }
    }

    public class DBObject
    {
        public ObjectId ObjectId => new ObjectId(this);
    }

    public class BlockTable : DBObject
    {
        private readonly Dictionary<string, ObjectId> records = new Dictionary<string, ObjectId>();

        public ObjectId this[string name] => records[name];

        public bool Has(string name) => records.ContainsKey(name);

        public void Add(BlockTableRecord record) => records.Add(record.Name, record.ObjectId);
    }

    /// <summary>A block definition.</summary>
    public class BlockTableRecord : DBObject
    {
        internal readonly List<ObjectId> references = new List<ObjectId>();

        public BlockTableRecord(string name)
        {
            Name = name;
        }

        /// <summary>The name of the paper-space block, whose layout holds the paper size.</summary>
        public static string PaperSpace => "*Paper_Space";

        public string Name { get; }
        public ObjectId LayoutId { get; set; }

        public List<ObjectId> GetBlockReferenceIds(bool directOnly, bool forceValidity) => references;
    }

    /// <summary>A reference of a block definition, carrying its attributes.</summary>
    public class BlockReference : DBObject
    {
        public BlockReference(BlockTableRecord definition, params AttributeReference[] attributes)
        {
            Name = definition.Name;
            foreach (AttributeReference attribute in attributes)
            {
                AttributeCollection.Add(attribute.ObjectId);
            }
            definition.references.Add(ObjectId);
        }

        public string Name { get; }
        public List<ObjectId> AttributeCollection { get; } = new List<ObjectId>();
    }

    public class AttributeReference : DBObject
    {
        public AttributeReference(string tag, string textString)
        {
            Tag = tag;
            TextString = textString;
        }

        public string Tag { get; }
        public string TextString { get; }
    }

    public class Layout : DBObject
    {
        public Layout(string canonicalMediaName)
        {
            CanonicalMediaName = canonicalMediaName;
        }

        /// <summary>The paper size's name.</summary>
        public string CanonicalMediaName { get; }
    }

    public class Database : IDisposable
    {
        private static readonly Dictionary<string, BlockTable> savedFiles = new Dictionary<string, BlockTable>();
        private BlockTable blockTable = new BlockTable();

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
        }

        public BlockTable BlockTable => blockTable;
        public ObjectId BlockTableId => blockTable.ObjectId;
        public TransactionManager TransactionManager { get; } = new TransactionManager();

        /// <summary>Holds the drawing under that path, for ReadDwgFile.</summary>
        public void SaveAs(string fileName) => savedFiles[fileName] = blockTable;

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowConversion, string password)
        {
            if (!savedFiles.TryGetValue(fileName, out blockTable))
            {
                throw new FileNotFoundException("No drawing is held under this path.", fileName);
            }
        }

        /// <summary>The whole drawing is already in memory.</summary>
        public void CloseInput(bool closeFile)
        {
        }

        public void Dispose()
        {
        }
    }

    public class TransactionManager
    {
        public Transaction StartOpenCloseTransaction() => new Transaction();
    }

    /// <summary>Objects are read in place, so a transaction only hands them out.</summary>
    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased = false) => id.Target;

        public void Dispose()
        {
        }
    }
}
