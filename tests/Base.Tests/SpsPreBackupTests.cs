using System;
using System.Data.SqlClient;
using System.Reflection;
using Xunit;

public class SpsPreBackupTests
{
    [Fact]
    public void TestConnectionRefusesBadConnectionString()
    {
        MethodInfo main = typeof(SPS_DBUtility.SPSInfo).Assembly.EntryPoint;
        // Main is called through reflection, so whatever it throws arrives wrapped in
        // TargetInvocationException and the program's own exception is the inner one.
        TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() =>
            main.Invoke(null, new object[] { new[] { "-testconnection:no such keyword" } }));
        Assert.IsType<ArgumentException>(ex.InnerException);
    }

    [Fact]
    public void TestConnectionTakesAConnectionStringAfterASpace()
    {
        MethodInfo main = typeof(SPS_DBUtility.SPSInfo).Assembly.EntryPoint;
        // Port 1 with a one-second timeout fails fast, and a SqlException shows the second
        // argument reached a real connection attempt.
        TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() =>
            main.Invoke(null, new object[] { new[] { "-testconnection", "Data Source=127.0.0.1,1;Connect Timeout=1" } }));
        Assert.IsType<SqlException>(ex.InnerException);
    }
}
