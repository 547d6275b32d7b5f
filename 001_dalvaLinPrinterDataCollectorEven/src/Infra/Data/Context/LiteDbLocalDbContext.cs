using System;
using LiteDB;

namespace dalvaLin.PrinterDataCollector.Infra.Data.Context
{
    /// <summary>
    /// The local LiteDB file the parent collector owns, open for the whole run and closed when the
    /// host disposes its services.
    /// </summary>
    public class LiteDbLocalDbContext : ILiteDbContext, IDisposable
    {
        public ILiteDatabase Database { get; }

        public LiteDbLocalDbContext(string databasePath)
        {
            Database = new LiteDatabase(databasePath);
        }

        public void Dispose()
        {
            Database.Dispose();
        }
    }
}
