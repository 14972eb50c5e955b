// Does SQL Server's part for the stored procedures of SqlServerFennotro, as EXEC does: binds the
// arguments to the procedure's input parameters, calls it, and prints each OUTPUT parameter as name=value.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.SqlServer.Server;

static class Program
{
    static int Main(string[] args)
    {
        // Public methods only, static or instance, marked [SqlProcedure], from both classes,
        // SqlServerFennotro's first.
        MethodInfo[] procedures = typeof(SqlServerFennotro.StoredProcedures).GetMethods()
            .Concat(typeof(StoredProcedures).GetMethods())
            .Where(m => m.IsDefined(typeof(SqlProcedureAttribute), false)).ToArray();
        // Exact, case-sensitive name; on a clash the first found wins.
        MethodInfo procedure = procedures.FirstOrDefault(m => args.Length > 0 && m.Name == args[0]);
        // By-ref parameters, out or ref, are the OUTPUT ones and take no argument: two inputs and
        // eight outputs need exactly two arguments after the name.
        if (procedure == null || procedure.GetParameters().Count(p => !p.ParameterType.IsByRef) != args.Length - 1)
        {
            Console.Error.WriteLine("usage:");
            foreach (MethodInfo m in procedures)
                Console.Error.WriteLine("  FennotroExec.exe " + m.Name + string.Concat(m.GetParameters()
                    .Where(p => !p.ParameterType.IsByRef).Select(p => " <" + p.Name + ">")));
            return 1;
        }
        ParameterInfo[] parameters = procedure.GetParameters();
        object[] values = new object[parameters.Length];
        int next = 1;
        // Arguments fill the by-value slots in order; by-ref slots, ref ones included, start as
        // null.
        for (int i = 0; i < parameters.Length; i++)
            if (!parameters[i].ParameterType.IsByRef)
                values[i] = Convert.ChangeType(args[next++], parameters[i].ParameterType);
        // Invoke copies the by-ref results back into values for printing; the null target requires
        // static procedures.
        procedure.Invoke(null, values);
        for (int i = 0; i < parameters.Length; i++)
            if (parameters[i].ParameterType.IsByRef)
                Console.WriteLine(parameters[i].Name + "=" + values[i]);
        return 0;
    }
}
