/*
 * Works out which release a content database belongs to by running one T-SQL batch that inspects
 * the database's own tables, then maps the single text result onto a SharePointVersion value. A
 * Globals table decides between SPS2003 and SPS2007, and a Versions table decides among SPS2007,
 * SPS2010 and SPS2013. Any error or unexpected result ends as Unknown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SPS_DBUtility
{
    /// <summary>
    /// Unknown is returned both for unrecognised results and after errors, so callers cannot tell
    /// those two cases apart.
    /// </summary>
    public enum SharePointVersion
    { 
        SP2003,
        SP2007,
        SP2010,
        SP2013,
        Unknown
    }

    public class SPSVersion
    {
        public static SharePointVersion GetSharePointVersion(SqlConnection sqlConnection)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Checked first: when a Globals table exists, an empty one yields 'SPS2007' and one
            // with rows yields 'SPS2003', and the Versions branch is not evaluated.
            StringBuilder statement = new StringBuilder("IF EXISTS (SELECT * FROM SYSOBJECTS WHERE ID = OBJECT_ID(N'[DBO].[GLOBALS]') AND TYPE IN (N'U'))");
            statement.Append(" BEGIN");
            statement.Append(" DECLARE @CNT AS INT");
            statement.Append(" SELECT @CNT = COUNT(*)FROM [DBO].[Globals]");
            statement.Append(" SELECT SPSVERSION = ");
            statement.Append(" CASE @CNT");
            statement.Append(" WHEN 0");
            statement.Append(" THEN 'SPS2007'");
            statement.Append(" ELSE");
            statement.Append(" 'SPS2003'");
            statement.Append(" END;");
            statement.Append(" END");
            statement.Append(" ELSE");
            statement.Append(" IF EXISTS (SELECT * FROM SYSOBJECTS WHERE ID = OBJECT_ID(N'[DBO].[VERSIONS]') AND TYPE IN (N'U'))");
            statement.Append(" BEGIN");
            statement.Append(" DECLARE @SPSVERSION AS NVARCHAR(64);");
            // Takes the text before the first dot of each VERSION and keeps the numerically
            // largest, so a major part of 14 outranks 12 and gives 'SPS2010'; any major part other
            // than 12 or 14 falls to 'SPS2013'.
            statement.Append(" SELECT TOP 1 @SPSVERSION = SUBSTRING(VERSION, 1, (CHARINDEX('.', VERSION) - 1)) FROM Versions ORDER BY CAST(SUBSTRING(VERSION, 1, (CHARINDEX('.', VERSION) -1)) AS INT) DESC;");
            statement.Append(" SELECT SPSVERSION = ");
            statement.Append(" CASE @SPSVERSION");
            statement.Append(" WHEN '12'");
            statement.Append(" THEN 'SPS2007'");
            statement.Append(" WHEN '14'");
            statement.Append(" THEN 'SPS2010'");
            statement.Append(" ELSE");
            statement.Append(" 'SPS2013'");
            statement.Append(" END;");
            statement.Append(" END");

            SqlCommand command = new SqlCommand(statement.ToString(), sqlConnection);

            command.CommandType = CommandType.Text;
            adapter.SelectCommand = command;
            DataSet _ds = new DataSet();
            try
            {
                // Fill opens the connection itself if it is closed and closes it again afterwards.
                // If neither table exists the batch returns no result set, so Tables[0] throws and
                // the catch below reports it.
                adapter.Fill(_ds);
                if (_ds.Tables[0].Rows.Count > 0)
                {
                   string ss = _ds.Tables[0].Rows[0][0].ToString();
                   if(!String.IsNullOrEmpty(ss))
                   {
                       // Exact, case-sensitive match against the strings produced by the CASE
                       // expressions above.
                       switch(ss)
                       {
                            case "SPS2003":
                                return SharePointVersion.SP2003;
                            case "SPS2007":
                                return SharePointVersion.SP2007;
                            case "SPS2010":
                                return SharePointVersion.SP2010;
                            case "SPS2013":
                                return SharePointVersion.SP2013;
                            default:
                                return SharePointVersion.Unknown;
                       }
                   }
                }
            }
            catch (Exception exception)
            {
               Console.WriteLine("SPSVersion::GetSharePointVersion() Failed with error: {0}", exception.Message);
            }

            // Reached after an error, an empty result, or a null or empty first value.
            return SharePointVersion.Unknown;
        }
    }
}
