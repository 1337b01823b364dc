/*
 * Stores daily per-creative cost rows in a table that CidConfigHelper resolves from
 * AD_BASE.AdCost, the cid and the row's date, over a read-write connection opened per cid. A row
 * is identified by src3 together with dateLine, and every lookup, update and delete filters on
 * that pair. Add drives the rest: IsExist and isChanged inspect the stored row, then Update
 * rewrites it, the add is refused, or a new row is inserted, with DeleteIdeaCost clearing the pair
 * if the insert fails. Reads wrap exceptions and rethrow, while writes log and report failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

using FennoRix.Entity;
using FennoRix.Util;
using MySQLPackage;
namespace FennoRix.Operation
{
	/// <summary>
	/// 创意信息
	/// </summary>
	public class IdeaCostOperator
	{
		/// <summary>
		/// Tag placed in square brackets at the start of every log message from this class.
		/// </summary>
		private readonly static string method = "FennoRix.IdeaCostOperator";
		//表后缀
		public string suffix = "";
        /// <summary>
        /// 在从数据库中查找相同的实体时使用
        /// </summary>
        public bool IsExist(IdeaCost ideaCost)
        {
            // Returns true when at least one row has the entity's src3 and dateLine; only the
            // presence of a first row is checked, and its contents are not read.
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            try
            {
                string tableName;
                string sql;
                MySqlParameter pcid;
                MySqlParameter pdateLine;
                MySqlParameter[] parameters;

                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, ideaCost.Cid);
                // GetTableNames gets the same date as both start and end, and the first name is
                // used, so the table follows the row's own date and cid; every method here repeats
                // this lookup, which makes all of them act on the same table for a given entity.
                tableName = CidConfigHelper.GetTableNames(ideaCost.DateLine, ideaCost.DateLine, "AD_BASE.AdCost", ideaCost.Cid)[0];
                sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateLine=@dateLine";
                pcid = new MySqlParameter("@src3", ideaCost.Src3);
                pdateLine = new MySqlParameter("@dateLine", ideaCost.DateLine);
                parameters = new MySqlParameter[] { pcid, pdateLine };

                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                if (rd.Read() == true)
                {
                    rd.Close();
                    return true;
                }
                else
                {
                    rd.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                string unknowmsg = "[" + IdeaCostOperator.method + "] 查询创意消费失败";
                Utility.log.Error(unknowmsg, ex);
                // The failure is wrapped with the tag message and keeps the original as its inner
                // exception; Add calls this without a try, so the exception passes on to Add's
                // caller.
                throw new Exception(unknowmsg, ex);
            }
            finally
            {
                if (rd != null)
                    rd.Close();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// 查找创意消费，不存在时返回空实体
        /// </summary>
        public IdeaCost GetIdeaCost(int cid, int accid, string src3, DateTime dt)
        {
            // Looks up the row for src3 on date dt in the table for cid and dt. When no row
            // matches, the IdeaCost created here is returned with default values instead of null,
            // and when several match only the first is used.
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            IdeaCost ideaCost = new IdeaCost();
            try
            {
                string tableName;
                string sql;
                MySqlParameter pcid;
                MySqlParameter pdateLine;
                MySqlParameter[] parameters;

                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, cid);
                tableName = CidConfigHelper.GetTableNames(dt, dt, "AD_BASE.AdCost", cid)[0];
                sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateLine=@dateLine";
                pcid = new MySqlParameter("@src3", src3);
                pdateLine = new MySqlParameter("@dateLine", dt);
                parameters = new MySqlParameter[] { pcid, pdateLine };

                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                if (rd.Read() == true)
                {
                    ideaCost = BuildIdeaCost(rd);
                }
            }
            catch (Exception ex)
            {
                string unknowmsg = "[" + IdeaCostOperator.method + "] 查询创意消费失败";
                Utility.log.Error(unknowmsg, ex);
                throw new Exception(unknowmsg, ex);
            }
            finally
            {
                if (rd != null)
                    rd.Close();
                if (conn != null)
                    conn.Close();
            }
            return ideaCost;
        }

        /// <summary>
        /// 用MySqlDataReader构造ideaCost实体
        /// </summary>
        public IdeaCost BuildIdeaCost(MySqlDataReader rd)
        {
            // Each column is turned into text and then parsed, so a NULL column becomes an empty
            // string and the Parse call throws; the failure is logged and rethrown wrapped. Ukey
            // is not read here and keeps its default.
            IdeaCost ideaCost = new IdeaCost();


            try
            {
                ideaCost.Cid = int.Parse(rd["cid"].ToString());
                ideaCost.Accid = int.Parse(rd["accid"].ToString());
                ideaCost.Src1 = rd["src1"].ToString();
                ideaCost.Src2 = rd["src2"].ToString();
                ideaCost.Src3 = rd["src3"].ToString();
                ideaCost.Des3 = rd["des3"].ToString();
                ideaCost.DateLine = DateTime.Parse(rd["dateLine"].ToString());
                // float.Parse and DateTime.Parse read the text form of the values using the
                // current culture.
                ideaCost.Impression = float.Parse(rd["impression"].ToString());
                ideaCost.Click = float.Parse(rd["click"].ToString());
                ideaCost.Cost = float.Parse(rd["cost"].ToString());
                ideaCost.Cpc = float.Parse(rd["cpc"].ToString());
                ideaCost.Position = float.Parse(rd["position"].ToString());
                ideaCost.CreateTime = DateTime.Parse(rd["createTime"].ToString());
                ideaCost.UpdateTime = DateTime.Parse(rd["updateTime"].ToString());

            }
            catch (Exception ex)
            {
                string unknowmsg = "[" + IdeaCostOperator.method + "] BuildIdeaCost创意消费失败";
                Utility.log.Error(unknowmsg, ex);
                throw new Exception(unknowmsg, ex);
            }
            return ideaCost;
        }

        /// <summary>
        /// 增加创意消费，已存在且有变化时更新
        /// </summary>
        public OpResult Add(IdeaCost ideaCost)
        {
            // The table name is resolved here because the insert path below needs it; the
            // existing-row path goes to Update, which resolves the name again.
            string tableName = CidConfigHelper.GetTableNames(ideaCost.DateLine, ideaCost.DateLine, "AD_BASE.AdCost", ideaCost.Cid)[0];
            OpResult result = new OpResult(OpResult.OPER_TYPE.ADD);
            // IsExist and isChanged each open and close their own connection and run the same
            // select on src3 and dateLine.
            if (IsExist(ideaCost))//如果数据库中已经存在
            {
                // A changed row is rewritten through Update, and its UPDATE-typed OpResult is
                // returned in place of this ADD result; the stored createtime stays as it is.
                if (isChanged(ideaCost))
                {
                    return Update(ideaCost);//不改创建时间
                }
                else
                {
                    // An identical row counts as a refused add: FAIL is returned without writing
                    // to the database, and only a debug line is logged.
                    result.code = OpResult.STATUS.FAIL;
                    string unknowmsg = "[" + IdeaCostOperator.method + "] 已经存在相同的创意消费";
                    Utility.log.Debug(unknowmsg);
                    return result;
                }
            }

            // Reached only when no matching row exists, because both branches above return.
            if (result.code != OpResult.STATUS.FAIL)
            {
                // The connection is made only for the insert, which closes it in its finally.
                MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, ideaCost.Cid);
                // Fifteen columns are written, including ukey and both timestamps, all taken from
                // the entity as given.
                string sql = "insert into " + tableName + " (cid, accid,src1, src2, src3,des3,ukey,dateLine,impression,click,cost,cpc,position,createtime, updatetime) values (@cid, @accid, @src1, @src2, @src3, @des3,@ukey,@dateLine,@impression,@click,@cost,@cpc,@position, @createtime, @updatetime)";

                MySqlParameter pcid = new MySqlParameter("@cid", ideaCost.Cid);
                MySqlParameter paccid = new MySqlParameter("@accid", ideaCost.Accid);
                MySqlParameter psrc1 = new MySqlParameter("@src1", ideaCost.Src1);
                MySqlParameter psrc2 = new MySqlParameter("@src2", ideaCost.Src2);
                MySqlParameter psrc3 = new MySqlParameter("@src3", ideaCost.Src3);
                MySqlParameter pdes3 = new MySqlParameter("@des3", ideaCost.Des3);

                MySqlParameter pukey = new MySqlParameter("@ukey", ideaCost.Ukey);
                MySqlParameter pdateLine = new MySqlParameter("@dateLine", ideaCost.DateLine);

                MySqlParameter pimpression = new MySqlParameter("@impression", ideaCost.Impression);
                MySqlParameter pclick = new MySqlParameter("@click", ideaCost.Click);
                MySqlParameter pcost = new MySqlParameter("@cost", ideaCost.Cost);
                MySqlParameter pcpc = new MySqlParameter("@cpc", ideaCost.Cpc);
                MySqlParameter pposition = new MySqlParameter("@position", ideaCost.Position);

                MySqlParameter pcreatetime = new MySqlParameter("@createtime", ideaCost.CreateTime);
                MySqlParameter pupdatetime = new MySqlParameter("@updatetime", ideaCost.UpdateTime);



                MySqlParameter[] parameters = new MySqlParameter[] { pcid, paccid, psrc1, psrc2, psrc3,pdes3, pukey, pdateLine, pimpression, pclick, pcost, pcpc, pposition, pcreatetime, pupdatetime };
                try
                {
                    // A count above 0 is success; an exception from the insert is logged but not
                    // rethrown, so it shows up only as FAIL.
                    int count = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                    if (count > 0)
                    {
                        result.code = OpResult.STATUS.SUCCESS;
                        Utility.log.Debug("[" + IdeaCostOperator.method + "] 添加创意消费成功。ukey=" + ideaCost.Ukey);
                    }
                    else
                    {
                        result.code = OpResult.STATUS.FAIL;
                        Utility.log.Debug("[" + IdeaCostOperator.method + "] 添加创意消费失败!ukey=" + ideaCost.Ukey);
                    }
                }
                catch (Exception ex)
                {
                    result.code = OpResult.STATUS.FAIL;
                    string unknowmsg = "[" + IdeaCostOperator.method + "] 添加创意消费异常：";
                    Utility.log.Error(unknowmsg, ex);
                }
                finally
                {
                    conn.Close();
                }

                // After a failed insert, whether it affected 0 rows or threw, DeleteIdeaCost
                // removes any rows with the same src3 and dateLine; its bool result is not
                // checked, and FAIL is returned either way.
                if (result.code == OpResult.STATUS.FAIL)
                {
                    this.DeleteIdeaCost(ideaCost);
                    result.code = OpResult.STATUS.FAIL;
                    Utility.log.Debug("[" + IdeaCostOperator.method + "] 添加创意消费失败!ukey=" + ideaCost.Ukey);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据src3和日期修改创意消费
        /// </summary>
        public OpResult Update(IdeaCost ideaCost)
        {
            // Rewrites des3, updatetime and the five measures of every row that matches src3 and
            // dateLine; cid, accid, src1, src2, ukey and createtime are not in the SET list.
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, ideaCost.Cid);
            string tableName = CidConfigHelper.GetTableNames(ideaCost.DateLine, ideaCost.DateLine, "AD_BASE.AdCost", ideaCost.Cid)[0];
            OpResult result = new OpResult(OpResult.OPER_TYPE.UPDATE);
            string sql = "update " + tableName + " set updatetime=@updatetime, des3=@des3, impression=@impression,click=@click,cost=@cost,cpc=@cpc,position=@position where src3=@src3 and dateLine=@dateLine";
            MySqlParameter psrc3 = new MySqlParameter("@src3", ideaCost.Src3);
            MySqlParameter pdes3 = new MySqlParameter("@des3", ideaCost.Des3);
            MySqlParameter pdateLine = new MySqlParameter("@dateLine",ideaCost.DateLine);
            MySqlParameter pimpression = new MySqlParameter("@impression", ideaCost.Impression);
            MySqlParameter pclick = new MySqlParameter("@click", ideaCost.Click);
            MySqlParameter pcost = new MySqlParameter("@cost", ideaCost.Cost);
            MySqlParameter pcpc = new MySqlParameter("@cpc", ideaCost.Cpc);
            MySqlParameter pposition = new MySqlParameter("@position", ideaCost.Position);
            MySqlParameter pupdatetime = new MySqlParameter("@updatetime", ideaCost.UpdateTime);


            // MySQL parameters are bound by name, so the order of this array does not need to
            // follow the placeholders.
            MySqlParameter[] parameters = new MySqlParameter[] { pdes3, psrc3, pdateLine, pimpression, pclick, pcost, pcpc, pposition, pupdatetime };
            try
            {
                // Zero affected rows, for example when no row matches, gives FAIL; exceptions are
                // logged and also give FAIL instead of being thrown.
                int count = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                if (count > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                    Utility.log.Debug("[" + IdeaCostOperator.method + "] 更新创意成功。ukey=" + ideaCost.Ukey);
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    Utility.log.Debug("[" + IdeaCostOperator.method + "] 更新创意失败。ukey=" + ideaCost.Ukey);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                string unknowmsg = "[" + IdeaCostOperator.method + "] 更新创意发生异常：";
                Utility.log.Error(unknowmsg, ex);
            }
            finally
            {
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 发生插如数据后台立刻删除，保证数据库内没有脏数据
        /// </summary>
        public bool DeleteIdeaCost(IdeaCost ideaCost)
        {
            // Deletes all rows that match the entity's src3 and dateLine and returns true if any
            // were removed. Only errors from the delete statement become false, because the table
            // lookup and the connection creation come before the try and can still throw.
            string tableName = CidConfigHelper.GetTableNames(ideaCost.DateLine, ideaCost.DateLine, "AD_BASE.AdCost", ideaCost.Cid)[0];
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, ideaCost.Cid);
            string sql = "delete from " + tableName + " where src3=@src3 and dateLine=@dateLine";
            MySqlParameter pdateLine = new MySqlParameter("@dateLine", ideaCost.DateLine);
            MySqlParameter psrc3 = new MySqlParameter("@src3", ideaCost.Src3);


            MySqlParameter[] parameters = new MySqlParameter[] { psrc3, pdateLine };
            try
            {
                int count = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                if (count > 0)
                {

                    Utility.log.Debug("[" + IdeaCostOperator.method + "] 删除创意。ukey=" + ideaCost.Ukey);
                    return true;
                }
                else
                {
                    Utility.log.Debug("[" + IdeaCostOperator.method + "] 删除创意失败。ukey=" + ideaCost.Ukey);
                    return false;
                }
            }
            catch (Exception)
            {
                // The exception object is not passed to the log, so only the tag and the ukey are
                // recorded.
                Utility.log.Error("[" + IdeaCostOperator.method + "] 删除AdIdea失败!ukey=" + ideaCost.Ukey);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 根据src3和日期判断该创意消费是否修改过
        /// </summary>
        public bool isChanged(IdeaCost ideaCost)
        {
            // Returns true only when a row for src3 and dateLine exists and differs from the
            // entity in des3, src1, src2 or any of the five measures; a missing row gives false,
            // and so does an exact match.
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            try
            {
                string tableName = CidConfigHelper.GetTableNames(ideaCost.DateLine, ideaCost.DateLine, "AD_BASE.AdCost", ideaCost.Cid)[0];
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_AND_WRITE, ideaCost.Cid);
                string sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateLine=@dateLine";
                MySqlParameter pdateLine = new MySqlParameter("@dateLine",ideaCost.DateLine);
                MySqlParameter psrc3 = new MySqlParameter("@src3", ideaCost.Src3);

                MySqlParameter[] parameters = new MySqlParameter[] { psrc3,pdateLine };

                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                if (rd.Read() == true)
                {
                    // Measures are converted to double and compared with ==, so equality must be
                    // exact. For a stored cost of 12.5 and an entity cost of 12.5, with all other
                    // fields equal, the result is false and Add refuses the row; an entity cost of
                    // 13 gives true, and Add calls Update.
                    if (Convert.ToString(rd["des3"])==ideaCost.Des3 &&
                        Convert.ToDouble(rd["impression"])==ideaCost.Impression &&
                        Convert.ToDouble(rd["click"])==ideaCost.Click &&
                        rd["src1"].ToString()==ideaCost.Src1 &&
                        rd["src2"].ToString()==ideaCost.Src2 &&
                        Convert.ToDouble(rd["cost"])==ideaCost.Cost &&
                        Convert.ToDouble(rd["cpc"]) == ideaCost.Cpc &&
                        Convert.ToDouble(rd["position"]) == ideaCost.Position
                        ) //没有变化
                    {
                        rd.Close();
                        return false;
                    }
                    rd.Close();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                string unknowmsg = "[" + IdeaCostOperator.method + "] 查询关键词失败";
                Utility.log.Error(unknowmsg, ex);
                // Wrapped and rethrown like the other reads, so Add passes it on to its caller.
                throw new Exception(unknowmsg, ex);
            }
            finally
            {
                if (rd != null)
                    rd.Close();
                if (conn != null)
                    conn.Close();
            }
        }
	}
}
