using LiteDB;

namespace dalvaLin.PrinterDataCollector.Infra.Data.Context
{
    public interface ILiteDbContext
    {
        ILiteDatabase Database { get; }
    }
}
