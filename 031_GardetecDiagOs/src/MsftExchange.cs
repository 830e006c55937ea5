using System;
using Gardetec.Diag.Framework;

namespace Gardetec.Diag.Products
{
    /// <summary>
    /// The Exchange release found on the diagnosed server, from the version the product scan
    /// recorded for "MsftExchange" (SdProdTbl).
    /// </summary>
    public static class MsftExchange
    {
        /// <summary>
        /// Ordered by release.
        /// </summary>
        public enum ExchangeType { Unknown, Exchange2003, Exchange2007, Exchange2010, Exchange2013, Exchange2016, Exchange2019 }

        public static ExchangeType GetExchangeType(Db db, out string version)
        {
            version = Sql.ExecuteScalar<string>(db, "SELECT Version FROM SdProdTbl WHERE ShortName = 'MsftExchange'");
            Version v;
            if (!System.Version.TryParse(version ?? "", out v)) return ExchangeType.Unknown;
            if (v.Major < 8) return ExchangeType.Exchange2003;
            if (v.Major < 14) return ExchangeType.Exchange2007;
            if (v.Major < 15) return ExchangeType.Exchange2010;
            return v.Minor == 0 ? ExchangeType.Exchange2013 : v.Minor == 1 ? ExchangeType.Exchange2016 : ExchangeType.Exchange2019;
        }
    }
}
