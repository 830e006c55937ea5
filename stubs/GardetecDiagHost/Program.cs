// Stand-in for the Gardetec.Diag host program. Usage: DiagHost <plug-in dll> <class> <data dir>.
// Runs a product (detect, collect, its scripts) or a collector against <data dir>/sdb.db, then
// prints every table of that database.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Gardetec.Diag.Framework;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 3) { Console.Error.WriteLine("usage: DiagHost <plug-in dll> <class> <data dir>"); return 1; }
        App.Current = new App(args[2]);
        var plugin = Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetType(args[1], true));
        using (var db = App.Current.Sdb.OpenDb())
        {
            var product = plugin as ProductWrite;
            if (product != null) product.Run(db);
            else
            {
                var collector = (Collector)plugin;
                collector.Db = db;
                collector.Name = collector.GetType().Name;
                Console.WriteLine("{0}: {1}", collector.Name, collector.Run());
            }
            foreach (DataRow table in Sql.ExecuteRows(db, "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name").Rows)
            {
                Console.WriteLine("== " + table[0]);
                foreach (DataRow row in Sql.ExecuteRows(db, "SELECT * FROM " + table[0]).Rows)
                    Console.WriteLine(string.Join(" | ", row.ItemArray.Skip(1)));
            }
        }
        return 0;
    }
}
