/*
 * Runs SQL against MySQL through the MySQLDriverCS driver, one connection per call. Each public
 * method builds a connection from strMySqlConn, opens it, runs its statement and closes it in
 * finally, so no connection is held between calls. Each step is logged through dblog, with the
 * connection string's password masked by connStringForLog. An error inside a method's try block is
 * logged and rethrown as a new Exception that keeps only the message. The methods differ in what
 * they return: a status code, a checked scalar, a DataSet or DataView, or a reader.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySQLDriverCS;


namespace @@domain@@
{
	public class MySqldb
	{
		protected static string strSQL;
		/// <summary>
		/// Keys follow the driver's format: Data Source names the database and Location the host,
		/// as the driver's constructor reads them.
		/// </summary>
		protected string strMySqlConn = "Data Source=@@datasource@@;Password=@@password@@;User ID=@@userid@@;Location=@@location@@";
		log dblog = new log();
		      

	  
	  
	  public MySqldb()
	  {
		  
	  }
	  /// <summary>
	  /// The parameters come in a different order from the keys. An empty datasource gives a
	  /// connection with no database selected, which TestDatabase uses to drop and create the test
	  /// database.
	  /// </summary>
	  public MySqldb(string datasource, string userid, string password, string location)
	  {
		  this.strMySqlConn = "Data Source=" +datasource + ";Password=" + password + ";User ID=" + userid + ";Location=" + location + "";
	  }
	  
	  /// <summary>
	  /// The regex replaces everything after Password= up to the next semicolon, so "Data
	  /// Source=db;Password=abc;User ID=u" is logged as "Data Source=db;Password=***;User ID=u".
	  /// </summary>
	  private string connStringForLog()
	  {
		  return System.Text.RegularExpressions.Regex.Replace(this.strMySqlConn, "Password=[^;]*", "Password=***");
	  }
	 
      /// <summary>
      /// Returns 0 on success whatever number of rows changed; failures surface only as exceptions.
      /// A string of several statements separated by semicolons runs as one command, as
      /// TestDatabase's setup shows.
      /// </summary>
      public int ExecSql (string strSql)  //记录操作，
      {
      	
      	dblog.writelog("ExecSql 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
        MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
        
        dblog.writelog("SQL 命令: " + strSql);   

        try
        {
          mysqlConn.Open();
          cmd.ExecuteNonQuery();
          dblog.writelog("ExecSql已经执行");
          return (0);
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          // Runs on success and failure alike, so the connection is closed before the result or
          // exception reaches the caller.
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }	  
	  }
      /// <summary>
      /// Returns 0 only when the query yields at least one row; no row throws, and the catch logs
      /// and rewraps that exception too. The row's values are not returned.
      /// </summary>
      public int ExecSqlEx (string strSql) //记录操作，单个数据读取
      {
      	
      	
      	dblog.writelog("ExecSqlEx 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
        MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
        
        dblog.writelog("SQL 命令: " + strSql);   

        try
        {
          mysqlConn.Open();
          MySQLDataReader returnValue = cmd.ExecuteReaderEx();
          if (returnValue.Read())
          {
             dblog.writelog("ExecSqlEx已经执行");
             return (0);
          }
          else
          {
             dblog.writelog("错误：不允许的数值");
             throw new Exception("不允许的数值");
          }
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
     /// <summary>
     /// Fills a DataSet named "ds" with one table per result set; the DataSet stays usable after
     /// finally closes the connection.
     /// </summary>
     public DataSet ExecSqlDataSet(string strSql)
      {
      	
      	dblog.writelog("ExecSqlDataSet 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
        try
        {
          mysqlConn.Open();
          MySQLDataAdapter myAdapter = new MySQLDataAdapter(strSql, mysqlConn);
          DataSet ds = new DataSet("ds");
          myAdapter.Fill(ds);
          dblog.writelog("数据集已返回");
          return (ds);
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
      /// <summary>
      /// Expects a scalar such as COUNT(), which MySQL returns as BIGINT, converted to int. A null
      /// result throws; a value that does not convert to int throws, and the catch rewraps it.
      /// </summary>
      public int ExecSqlVal (string strSql) //返回单个数值，如COUNT()
      {
      	
      	dblog.writelog("ExecSqlVal 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
        MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
        
        dblog.writelog("SQL 命令: " + strSql);   

        try
        {
          mysqlConn.Open();
          object returnValue = cmd.ExecuteScalar();
          if (object.Equals(returnValue, null))
          {
            dblog.writelog("非法数值");
            throw new Exception("非法数值");
          }
          
          // The conversion happens here first, so a wrong value fails before it is logged.
          dblog.writelog("结果：" + Convert.ToInt32(returnValue));
          return (Convert.ToInt32(returnValue));
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
     
       /// <summary>
       /// Like ExecSqlVal but returns the scalar in the driver's own type: COUNT(*) comes back as a
       /// long, e.g. 2L in MySqldbTests. No row gives null and throws; a row whose value is NULL
       /// passes the check as DBNull.Value.
       /// </summary>
       public object ExecSqlValEx (string strSql)
      {
      	
      	
      	dblog.writelog("ExecSqlValEx 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
        MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
        
        dblog.writelog("SQL 命令: " + strSql);

        try
        {
          mysqlConn.Open();
          object returnValue = cmd.ExecuteScalar();
          if (object.Equals(returnValue, null))
          {
            dblog.writelog("非法数值");
            throw new Exception("非法数值");
          }
          
          dblog.writelog("已经返回结果");
          return (returnValue);
        }
        catch (Exception ex)
        {
            dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
      /// <summary>
      /// Returns a reader already on the first row, so callers read that row before calling Read,
      /// and their first Read moves to the second row; no row throws instead. The reader outlives
      /// the closed connection because the driver's ExecuteReaderEx copies every row in before
      /// returning.
      /// </summary>
      public MySQLDataReader ExecSqlReader (string strSql)
      {
      	
      	
      	dblog.writelog("ExecSqlReaaer 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
        MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
        
        dblog.writelog("SQL 命令: " + strSql);   

        try
        {
          mysqlConn.Open();
          MySQLDataReader returnValue = cmd.ExecuteReaderEx();
          if (returnValue.Read())
          {
             dblog.writelog("ExecSqlEx已经执行");
             return (returnValue);
          }
          else
          {
             dblog.writelog("错误：不允许的数值");
             throw new Exception("不允许的数值");
          }
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }

      }
      /// <summary>
      /// Returns the reader unmoved and unchecked: the caller's first Read reaches the first row,
      /// and an empty result just reads false.
      /// </summary>
      public MySQLDataReader justExecSqlReader(string strSql) //没有任何判断
      {
      	
      	
      	dblog.writelog("justExecSqlReaaer 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	MySQLCommand cmd = new MySQLCommand(strSql, mysqlConn);
      	dblog.writelog("SQL 命令: " + strSql);   

        try
        {
          mysqlConn.Open();
          MySQLDataReader returnValue = cmd.ExecuteReaderEx();
          return (returnValue);
        }
        catch (Exception ex)
        {
        	dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
      
      /// <summary>
      /// Returns the DefaultView of the first result table. A statement with no result set leaves
      /// Tables empty, so Tables[0] throws and the catch rewraps it.
      /// </summary>
      public DataView ExecSqlView (string strSql)
      {
      	
      	dblog.writelog("ExecSqlView 开始执行...");
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
      	dblog.writelog("SQL 命令: " + strSql);   
      	
        try
        {
          mysqlConn.Open();
          MySQLDataAdapter mysqlAdapter = new MySQLDataAdapter(strSql, mysqlConn);
          DataSet ds = new DataSet();
          mysqlAdapter.Fill(ds);
          dblog.writelog("数据集已返回");
          DataView vw_ds_tablecontent = ds.Tables[0].DefaultView;
          return (vw_ds_tablecontent);
        }
        catch (Exception ex)
        {
            dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      } 
      /// <summary>
      /// Runs the statements in array order inside one transaction: all commit together, or the
      /// first failure rolls back the earlier ones and rethrows. An empty array commits nothing and
      /// returns 0.
      /// </summary>
      public int ExecSqlMul (string[] strSqlMul) //多句SQL语句执行，防止单句错误而引起SQL崩溃
      {
      	
      	dblog.writelog("ExecSqlMul 开始执行...");
      	
      	
      	MySQLConnection mysqlConn = new MySQLConnection(this.strMySqlConn);
      	dblog.writelog("连接字串: " + connStringForLog());
      	
      	
        MySQLCommand cmd = new MySQLCommand();
        // Opening has its own try because no transaction exists yet to roll back.
        try
        {
          mysqlConn.Open();
          dblog.writelog("连接已打开");
        }
        catch (Exception ex)
        {
            dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        MySQLTransaction myTrans = (MySQLTransaction)mysqlConn.BeginTransaction();
        try
        {
          // One command serves every statement; only its text changes, so all run on the same
          // connection and transaction.
          cmd.Connection = mysqlConn;
          cmd.Transaction = myTrans;
          foreach (string strTmp in strSqlMul )
          {	
          	cmd.CommandText=strTmp;
          	
          	dblog.writelog("开始执行命令集中的命令: " + strTmp);   
          	
          	cmd.ExecuteNonQuery();
          }	
       	  myTrans.Commit();
       	  dblog.writelog("命令集执行完成");
          return (0);
        }
        catch (Exception ex)
        {
          // Undoes the statements already run: MySqldbTests inserts 'c' and then a duplicate 'a',
          // and after the rollback 'c' is gone too.
          myTrans.Rollback();
          dblog.writelog("出错：" + ex.Message);
            throw new Exception(ex.Message);
        }
        finally
        {
          cmd.Dispose();
          mysqlConn.Close();
          dblog.writelog("连接已关闭");
        }
      }
	  
	  
	  
	}
}
