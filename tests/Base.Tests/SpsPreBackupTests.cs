using System;
using System.Reflection;
using Xunit;

public class SpsPreBackupTests
{
    [Fact]
    public void TestConnectionRefusesBadConnectionString()
    {
        MethodInfo main = typeof(SPS_DBUtility.SPSInfo).Assembly.EntryPoint;
        TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() =>
            main.Invoke(null, new object[] { new[] { "-testconnection:no such keyword" } }));
        Assert.IsType<ArgumentException>(ex.InnerException);
    }
}
