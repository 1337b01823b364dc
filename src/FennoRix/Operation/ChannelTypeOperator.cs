/*
 * Reads and writes rows of the AD_MEDIA.ChannelType table through MySqlHelperBase, taking a
 * read-write "admedia" connection from ConnectionFactory for each call and closing it in a finally
 * block. Inserts and updates report through an OpResult whose code is SUCCESS only when at least
 * one row was affected. Listing maps each reader row to a ChannelType with BuildChannelType. Every
 * method logs an exception with the class tag and then rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MySQLPackage;
using FennoRix.Entity;
using FennoRix.Util;

namespace FennoRix.Operation
{
    /// <summary>
    /// 渠道类型操作实体类
    /// </summary>
    public class ChannelTypeOperator
    {
        /// <summary>
        /// Tag placed in square brackets at the start of every log message from this class.
        /// </summary>
        private readonly static string method = "FennoRix.ChannelTypeTypeOperator";

        /// <summary>
        /// Inserts one channel type with all four columns taken from the entity; the caller
        /// supplies the id and both timestamps, and none are generated here.
        /// </summary>
        public OpResult AddChannelType(ChannelType channelTypeInfo)
        {
            OpResult code = new OpResult(OpResult.OPER_TYPE.ADD);

            string strSql = "INSERT INTO {0}(channeltpyeid,channeltypename,createtime,updatetime)values(@channeltpyeid,@channeltypename,@createtime,@updatetime)";
            // Only the fixed table name is put into the SQL text by string.Format, while every
            // value travels as a parameter.
            string sql = string.Format(strSql, "AD_MEDIA.ChannelType");
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@channeltpyeid", channelTypeInfo.ChannelTpyeId),
                new MySqlParameter("@channeltypename", channelTypeInfo.ChannelTypeName),
                new MySqlParameter("@createtime", channelTypeInfo.CreateTime),
                new MySqlParameter("@updatetime", channelTypeInfo.UpdateTime)
            };


            MySqlConnection conn = null;
            try
            {
                conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_AND_WRITE, "admedia");
                var result = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                // ExecuteNonQuery returns the affected row count, so 0 means nothing was inserted;
                // that case is reported as FAIL rather than thrown.
                if (result > 0)
                {
                    code.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    code.code = OpResult.STATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                code.code = OpResult.STATUS.FAIL;
                string unknowmsg = "[" + ChannelTypeOperator.method + "] AddChannelType渠道类型异常：";
                Utility.log.Error(unknowmsg, ex);
                throw ex;
            }
            finally
			{
                conn.Close();
			}

            return code;
        }

        /// <summary>
        /// Updates the row whose channeltpyeid matches, writing only the fields the entity carries:
        /// a null name or an UpdateTime of DateTime.MinValue leaves that column as stored.
        /// </summary>
        public OpResult UpdateChannelType(ChannelType channelTypeInfo)
        {
            OpResult code = new OpResult(OpResult.OPER_TYPE.UPDATE);
            // Seeding the SET list with the no-op id=id lets each optional column be appended as
            // ",col=@col" and keeps the clause valid when neither is present; with a name set and
            // UpdateTime at MinValue the result is SET id=id,channeltypename=@channeltypename.
            string sql_update = "id=id";
            if (channelTypeInfo.ChannelTypeName != null)
            {
                sql_update += ",channeltypename=@channeltypename";
            }
            if (channelTypeInfo.UpdateTime != System.DateTime.MinValue)
            {
                sql_update += ",updatetime=@updatetime";
            }


            string sql = string.Format("UPDATE {0} SET {1} WHERE channeltpyeid=@channeltpyeid", "AD_MEDIA.ChannelType", sql_update);
            // All three parameters are bound every time, even when the SQL text leaves one of them
            // out.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@channeltypename", channelTypeInfo.ChannelTypeName),
                new MySqlParameter("@updatetime", channelTypeInfo.UpdateTime),
                new MySqlParameter("@channeltpyeid", channelTypeInfo.ChannelTpyeId)
            };
            //get sqlconnection

            MySqlConnection conn = null;
            try
            {
                conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_AND_WRITE, "admedia");
                var result = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                if (result > 0)
                {
                    code.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    code.code = OpResult.STATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                code.code = OpResult.STATUS.FAIL;
                string unknowmsg = "[" + ChannelTypeOperator.method + "] UpdateChannelType渠道类型异常：";
                Utility.log.Error(unknowmsg, ex);
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return code;
        }

        //取得所有渠道类型
        public List<ChannelType> GetAllChannelType()
        {
            // Reads every row with no filter or ordering, and an empty table yields an empty list
            // rather than null.
            List<ChannelType> arr = new List<ChannelType>();

            //创建数据库连接
            MySqlConnection conn = null;
            //创建数据库阅读器
            MySqlDataReader rd = null;
            string strSql = string.Format("SELECT channeltpyeid,channeltypename,createtime,updatetime FROM {0}", "AD_MEDIA.ChannelType");
            //对应一条数据库语句  第二个参数反映这条语句的类型，数据库对不同类型的语句有不同的优化算法
            //第三个参数不太需要了解，如果使用存储过程做查询或有参数的查询才用到第三个参数
            try
            {
                conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_AND_WRITE, "admedia");
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, null);
                while (rd.Read() == true)
                {
                    ChannelType channelTypeInfo = new ChannelType();
                    // BuildChannelType returns a fresh entity, which replaces the one created just
                    // above.
                    channelTypeInfo = BuildChannelType(rd);
                    arr.Add(channelTypeInfo);
                }
                return arr;
            }
            catch (System.Exception ex)
            {
                string unknowmsg = "[" + ChannelTypeOperator.method + "] GetChannelByMediaId渠道异常：";
                Utility.log.Error(unknowmsg, ex);
                throw ex;
            }
            finally
            {
                // The reader is closed before its connection, and both are null-checked because
                // either creation may have thrown.
                if (rd != null) rd.Close();
                if (conn != null) conn.Close();
            }
        }

        /// <summary>
        /// Maps the current reader row by converting each column to text and parsing it, so a NULL
        /// column turns into an empty string and makes int.Parse or DateTime.Parse throw; that
        /// error is logged and rethrown.
        /// </summary>
        public ChannelType BuildChannelType(MySqlDataReader rd)
        {
            ChannelType channelTypeInfo = new ChannelType();
            try
            {
                channelTypeInfo.ChannelTpyeId = int.Parse(rd["channeltpyeid"].ToString());
                channelTypeInfo.ChannelTypeName = rd["channeltypename"].ToString();
                channelTypeInfo.CreateTime = DateTime.Parse(rd["createtime"].ToString());
                channelTypeInfo.UpdateTime = DateTime.Parse(rd["updatetime"].ToString());
            }
            catch (Exception ex)
            {
                string unknowmsg = "[" + ChannelTypeOperator.method + "] BuildChannelType渠道异常：";
                Utility.log.Error(unknowmsg, ex);
                throw ex;
            }
            return channelTypeInfo;
        }
    }
}
