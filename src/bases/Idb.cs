/*
 * Declares one contract for running SQL strings, returning counts, scalars, DataSets, DataViews or
 * MySQLDriverCS readers; ExecSqlMul takes several statements in one array.
 */
using System.Data;
using MySQLDriverCS;

namespace mycodegencs.bases
{
    public interface Idb
    {
        int ExecSql(string strSql);
        int ExecSqlEx(string strSql);
        DataSet ExecSqlDataSet(string strSql);
        int ExecSqlVal(string strSql);
        object ExecSqlValEx(string strSql);
        DataView ExecSqlView(string strSql);
        MySQLDataReader ExecSqlReader(string strSql);
        MySQLDataReader justExecSqlReader(string strSql);
        int ExecSqlMul(string[] strSqlMul);
    }
}
