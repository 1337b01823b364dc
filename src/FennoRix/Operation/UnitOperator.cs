/*
 * Adds, updates, soft-deletes and reads rows of the table that CidConfigHelper.GetTableName
 * resolves for the key AD_BASE.AD2, and cascades name changes and deletions to the AD3 and Idea
 * tables for the same src2. Each public batch method (AddUnit, UpdateUnit, DeleteUnit) walks its
 * list and, per unit, first checks the src1 row in AD1, then looks up the existing AD2 row, then
 * writes, appending exactly one UnitOpResult per input unit in input order. All SQL goes through
 * MySqlHelperBase on the single cached conn field, which every helper closes in its finally block.
 * A pause value of -1 marks a row as deleted: deletes set it, and most reads and writes filter it
 * out with pause<>-1.
 */
namespace FennoRix.Operation {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using FennoRix.Util;
    using MySql.Data.MySqlClient;
    using MySQLPackage;
    using FennoRix.Entity;

    public class UnitOperator
    {
        /// <summary>
        /// Prefix written in front of every error log line so entries from this class can be told
        /// apart.
        /// </summary>
        private static readonly string method = "FennoRix.UnitOperator";
        /// <summary>
        /// Supplies validatePlanSrc1 and validateUnit; each check method calls one of them first
        /// and returns its failure unchanged without touching the database.
        /// </summary>
        private AdvancedOperator advancedOperator = new AdvancedOperator();
        /// <summary>
        /// Shared by every method of this instance; it is created on first use and never set back
        /// to null here, so one UnitOperator works against a single connection object for its whole
        /// life.
        /// </summary>
        private MySqlConnection conn = null;

        /// <summary>
        /// Creates the connection only when conn is null, so the cid of the first call on this
        /// instance decides which connection is built; later calls with another cid still get the
        /// same object, whatever state an earlier finally block left it in.
        /// </summary>
        private MySqlConnection getMySqlConnection(int cid)
        {
            if (conn == null)
            {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.ReadWrite, cid);
            }
            return conn;
        }

        /// <summary>
        /// Called once at the end of each batch method, after every per-unit helper has already
        /// closed conn in its own finally block.
        /// </summary>
        private void closeMySqlConnection()
        {
            if (conn != null)
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Turns a null value into an empty string, so every text parameter is a string and never
        /// DBNull; a null seid therefore compares as seid='' in SQL, never as seid IS NULL.
        /// </summary>
        private static MySqlParameter buildParameter(string name, string value)
        {
            return new MySqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Inserts one AD2 row built from unitInfo and reports SUCCESS with MyUnit set to the same
        /// object when at least one row was written; any exception is logged with the SQL and
        /// turned into a DB failure instead of being thrown.
        /// </summary>
        public UnitOpResult addUnitSpecific(int cid, Unit unitInfo)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.ADD);
            string sql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Numeric fields and the two timestamps are formatted straight into the statement,
                // the timestamps using DateTime's default text inside quotes, while the six text
                // columns go in as parameters, so a null Src1, Src2, SeId, Des2 or word list is
                // stored as an empty string.
                sql = string.Format(@"INSERT INTO {0}(cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime)values({1},{2},@src1,@src2,@seid,@des2,{3},{4},'{5}',@negativeWords,@exactNegativeWords,'{6}','{7}')",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, unitInfo.Accid, unitInfo.Pause, unitInfo.Status, unitInfo.MaxPrice, unitInfo.CreateTime, unitInfo.UpdateTime);
                MySqlParameter[] insertParameters = new MySqlParameter[] {
                    buildParameter("@src1", unitInfo.Src1),
                    buildParameter("@src2", unitInfo.Src2),
                    buildParameter("@seid", unitInfo.SeId),
                    buildParameter("@des2", unitInfo.Des2),
                    buildParameter("@negativeWords", unitInfo.NegativeWords),
                    buildParameter("@exactNegativeWords", unitInfo.ExactNegativeWords) };
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, insertParameters);
                // An INSERT of one row returns 1 here; 0 or less is treated the same as a database
                // error.
                if (nRet > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                    result.MyUnit = unitInfo;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception e)
            {
                // Failure is recorded in the result rather than thrown, so the batch caller can
                // keep going with the next unit.
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "addUnitSpecific异常,sql=" + sql, e);
            }
            finally
            {
                // Closing here means the next helper call receives the same, now closed, conn
                // object from getMySqlConnection.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts AD1 rows for this cid, accid and src1; a count above zero gives SUCCESS, zero
        /// gives PLANNOEXIST. If no row is read or the count does not parse as an int, the result
        /// keeps whatever code the UnitOpResult constructor set.
        /// </summary>
        private UnitOpResult checkPlanExistWithSrc1(int cid, int accid, string src1)
        {
            // The validation runs before any query, so an src1 rejected by AdvancedOperator never
            // reaches the database.
            UnitOpResult result_src1 = advancedOperator.validatePlanSrc1(src1);
            if (result_src1.code == OpResult.STATUS.FAIL)
            {
                return result_src1;
            }

            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.CHECK);
            string sql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                sql = string.Format(@"select count(*) from {0} where cid={1} and accid={2} and src1=@src1",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD1",cid), cid, accid);
                // src1 is passed as a parameter while cid and accid are formatted into the text as
                // integers.
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1) });
                if (rd.Read())
                {
                    string countResult = rd[0].ToString();
                    int count = 0;
                    // count(*) comes back as a numeric object; going through ToString and TryParse
                    // keeps the check independent of its exact CLR type.
                    if (int.TryParse(countResult, out count))
                    {
                        if (count > 0)
                        {
                            result.code = OpResult.STATUS.SUCCESS;
                        }
                        else
                        {
                            result.code = OpResult.STATUS.FAIL;
                            result.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                            result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "checkPlanExistWithSrc1异常 ,sql=" + sql, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Used by AddUnit before insert: it succeeds only when no AD2 row with the same cid,
        /// accid, src1 and des2 exists. Because the query has no pause filter, a row already marked
        /// deleted with the same des2 also counts as existing.
        /// </summary>
        private UnitOpResult checkUnitExist(int cid, int accid, string src1, string des2)
        {
            UnitOpResult result_des2 = advancedOperator.validateUnit(des2);
            if (result_des2.code == OpResult.STATUS.FAIL)
            {
                return result_des2;
            }

            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.CHECK);
            string sql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                // Ordering by pause descending and then createtime descending, limited to one row,
                // picks the highest pause and, among equal pauses, the newest row as the one
                // reported back.
                sql = string.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime from {0} where cid={1} and accid={2} and src1=@src1 and des2=@des2 order by pause DESC,createtime DESC limit 1",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid), cid, accid);
                Utility.log.Info("UnitEXIST sql=" + sql);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@des2", des2) });
                // Finding a row is the failure case here; the matched unit is still returned in
                // MyUnit so the caller can see its src2.
                if (rd.Read())
                {
                    Utility.log.Info("UnitEXIST");
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.UNITEXIST;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                    result.MyUnit = this.BuildUnit(rd);
                    Utility.log.Info("成功获得已存在单元src2:" + result.MyUnit.Src2);
                }
                else
                {
                    // No matching row, so the new unit may be inserted.
                    result.code = OpResult.STATUS.SUCCESS;
                }
            }
            catch (Exception e)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "checkUnitExist异常 ,sql=" + sql, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 添加单元
        /// </summary>
        /// <param name="unitList">单元List</param>
        /// <param name="cid">cid</param>
        /// <returns></returns>
        public List<UnitOpResult> AddUnit(List<Unit> unitList, int cid)
        {
            // One result is added for every input unit, in order, whichever step ends that unit: a
            // plan check failure, an existing-unit failure, or the insert result itself.
            List<UnitOpResult> resultList = new List<UnitOpResult>();
            foreach (Unit unitInfo in unitList)
            {
                // Checked first so a unit whose src1 has no AD1 row never reaches the duplicate
                // check or the insert.
                UnitOpResult result_CheckPlan = this.checkPlanExistWithSrc1(cid, unitInfo.Accid, unitInfo.Src1);
                if (result_CheckPlan.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckPlan);
                    continue;
                }
                // A duplicate des2 under the same src1 stops the insert, and the existing row is
                // reported in the result's MyUnit.
                UnitOpResult result_CheckUnit = this.checkUnitExist(cid, unitInfo.Accid, unitInfo.Src1, unitInfo.Des2);
                if (result_CheckUnit.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckUnit);
                    continue;
                }
                // Only reached when both checks returned SUCCESS.
                UnitOpResult result_add = this.addUnitSpecific(cid, unitInfo);
                resultList.Add(result_add);
            }
            // Runs once after the loop; with an empty list no helper ran and conn may still be
            // null, which closeMySqlConnection tolerates.
            closeMySqlConnection();
            return resultList;
        }

        /// <summary>
        /// Updates the AD2 row that matches cid, accid and src2, setting only the fields that carry
        /// a value. Unlike updateUnitSpecific it can change src1, never touches createtime, and
        /// rethrows database errors after logging them.
        /// </summary>
        public UnitOpResult updateUnitBySrc2(int cid, Unit unitInfo)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.UPDATE);
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // Starting with the no-op id=id lets every optional column be appended with a leading
            // comma and keeps the SET list valid even when no field is set; for example Des2 "x",
            // Pause 0 and all other fields at their skip values give
            // "id=id,des2=@setDes2,pause=0".
            string updateString = "id=id";
            if (unitInfo.Des2 != null)
            {
                updateString = updateString + ",des2=@setDes2";
                parameters.Add(buildParameter("@setDes2", unitInfo.Des2));
            }
            if (!String.IsNullOrEmpty(unitInfo.SeId))
            {
                updateString = updateString + ",seid=@setSeid";
                parameters.Add(buildParameter("@setSeid", unitInfo.SeId));
            }
            if (!String.IsNullOrEmpty(unitInfo.Src1))
            {
                updateString = updateString + ",src1=@setSrc1";
                parameters.Add(buildParameter("@setSrc1", unitInfo.Src1));
            }
            // -1001 for Pause, -1 for Status, 0 for MaxPrice and DateTime.MinValue for UpdateTime
            // are the values that leave those columns unchanged; Des2 and the word lists are
            // skipped only when null, so an empty string still overwrites them.
            if (unitInfo.Pause != -1001)
            {
                updateString = updateString + ",pause=" + unitInfo.Pause;
            }
            if (unitInfo.Status != -1)
            {
                updateString = updateString + ",status=" + unitInfo.Status;
            }
            // Because zero means skip, this method cannot set maxprice to 0.
            if (unitInfo.MaxPrice != 0)
            {
                updateString = updateString + ",maxprice=" + unitInfo.MaxPrice;
            }
            if (unitInfo.NegativeWords != null)
            {
                updateString = updateString + ",negativeWords=@setNegativeWords";
                parameters.Add(buildParameter("@setNegativeWords", unitInfo.NegativeWords));
            }
            if (unitInfo.ExactNegativeWords != null)
            {
                updateString = updateString + ",exactNegativeWords=@setExactNegativeWords";
                parameters.Add(buildParameter("@setExactNegativeWords", unitInfo.ExactNegativeWords));
            }
            // The timestamp is written with DateTime's default text inside quotes, not as a
            // parameter.
            if (unitInfo.UpdateTime != DateTime.MinValue)
            {
                updateString = updateString + ",updatetime='" + unitInfo.UpdateTime + "'";
            }
            String sql = String.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // The table name, SET list and integer ids are formatted into the text; the match
                // key src2 is added as a parameter only after the format call.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src2=@src2   ",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), updateString, cid, unitInfo.Accid);
                // Added last, after all the SET parameters; names, not positions, tie each value
                // to its placeholder.
                parameters.Add(buildParameter("@src2", unitInfo.Src2));
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters.ToArray());
                // Zero rows changed, which includes no row with that src2, is reported as a DB
                // failure.
                if (nRet > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "updateUnitSpecific异常,sql=" + sql, ex);
                // Unlike the other update helpers this one throws after filling in the result, so
                // the caller gets the exception and never sees the result object.
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Updates the AD2 row for cid, accid and src1 using the same skip rules as
        /// updateUnitBySrc2, plus createtime, and narrows the match either by seid or by des2 among
        /// rows with an empty seid. On success it re-reads the row by src2, so unitInfo.Src2 must
        /// already hold the target row's src2.
        /// </summary>
        private UnitOpResult updateUnitSpecific(int cid, Unit unitInfo, bool queryBySeid)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.UPDATE);
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            string updateString = "id=id";
            if (unitInfo.Des2 != null)
            {
                updateString = updateString + ",des2=@setDes2";
                parameters.Add(buildParameter("@setDes2", unitInfo.Des2));
            }
            if (!String.IsNullOrEmpty(unitInfo.SeId))
            {
                updateString = updateString + ",seid=@setSeid";
                parameters.Add(buildParameter("@setSeid", unitInfo.SeId));
            }
            if (unitInfo.Pause != -1001)
            {
                updateString = updateString + ",pause=" + unitInfo.Pause;
            }
            if (unitInfo.Status != -1)
            {
                updateString = updateString + ",status=" + unitInfo.Status;
            }
            if (unitInfo.MaxPrice != 0)
            {
                updateString = updateString + ",maxprice=" + unitInfo.MaxPrice;
            }
            if (unitInfo.NegativeWords != null)
            {
                updateString = updateString + ",negativeWords=@setNegativeWords";
                parameters.Add(buildParameter("@setNegativeWords", unitInfo.NegativeWords));
            }
            if (unitInfo.ExactNegativeWords != null)
            {
                updateString = updateString + ",exactNegativeWords=@setExactNegativeWords";
                parameters.Add(buildParameter("@setExactNegativeWords", unitInfo.ExactNegativeWords));
            }
            // createtime can be rewritten here, which updateUnitBySrc2 never does.
            if (unitInfo.CreateTime != DateTime.MinValue)
            {
                updateString = updateString + ",createtime='" + unitInfo.CreateTime + "'";
            }
            if (unitInfo.UpdateTime != DateTime.MinValue)
            {
                updateString = updateString + ",updatetime='" + unitInfo.UpdateTime + "'";
            }
            String sql = String.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // The base WHERE matches every row under src1; one of the two branches below is
                // always appended to narrow it to a single unit.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1   ",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), updateString, cid ,unitInfo.Accid);
                parameters.Add(buildParameter("@src1", unitInfo.Src1));
                // When true the row is matched by its seid, so des2 in the SET list can rename it.
                if (queryBySeid)
                {
                    sql += " and seid=@seid";
                    parameters.Add(buildParameter("@seid", unitInfo.SeId));
                }
                else
                {
                    // When matching by des2, the SET list still writes des2 to the same value, so
                    // the name cannot change in this branch; a non-empty SeId in unitInfo is
                    // written to seid, so a row found without seid gains the caller's seid.
                    sql += " and des2=@des2 and (seid is null or seid='')";
                    parameters.Add(buildParameter("@des2", unitInfo.Des2));
                }
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters.ToArray());
                if (nRet > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                    // The re-read uses unitInfo.Src2 and skips deleted rows; if it throws, the
                    // catch below turns the result into a DB failure even though the row was
                    // already updated.
                    result.MyUnit = GetUnitBySrc2(cid, unitInfo.Accid, unitInfo.Src1, unitInfo.Src2);
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "updateUnitSpecific异常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 修改单元
        /// </summary>
        /// <param name="unitList">单元List</param>
        /// <param name="cid">cid</param>
        /// <returns></returns>
        public List<UnitOpResult> UpdateUnit(List<Unit> unitList, int cid)
        {
            // Per unit: the src1 check, then a lookup of the live AD2 row by seid with a fallback
            // to des2, then an update in the matching mode. One result is appended per input unit,
            // in order.
            List<UnitOpResult> resultList = new List<UnitOpResult>();
            foreach (Unit unitInfo in unitList)
            {
                // A failed src1 check is reported for this unit and nothing is updated.
                UnitOpResult result_CheckPlan = this.checkPlanExistWithSrc1(cid, unitInfo.Accid, unitInfo.Src1);

                if (result_CheckPlan.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckPlan);
                    continue;
                }
                // isUpdate true enables the fallback: when a seid is given but no live row has it,
                // the live row with the same des2 and an empty seid is accepted instead.
                UnitOpResult result_CheckUnit = checkUnitExistWithUpdateUnit(cid, unitInfo.Accid, unitInfo.Src1, unitInfo.Des2, unitInfo.SeId, true);
                if (result_CheckUnit.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckUnit);
                    continue;
                }

                UnitOpResult result_update = null;
                // The caller's Unit object is changed here, so after the call it carries the src2
                // of the row that was found; updateUnitSpecific and the cascades below depend on
                // it.
                unitInfo.Src2 = result_CheckUnit.MyUnit.Src2;
                // Kept so a rename can be detected after the update.
                string oldDes2 = result_CheckUnit.MyUnit.Des2;
                // byseid means the row was found by seid, so the update may rename it; bydes2
                // means it was found by name and the name stays.
                if (result_CheckUnit.returnMsg == "byseid")
                {
                    result_update = this.updateUnitSpecific(cid, unitInfo, true);
                    // A null des2 leaves the name unchanged, so it triggers no sync either.
                    if (result_update.code == OpResult.STATUS.SUCCESS && unitInfo.Des2 != null && unitInfo.Des2 != oldDes2)
                    {
                        //单元名称变更时同步修改关键字和创意
                        UnitOpResult result_updateKeyword = this.updateKeyword(cid, unitInfo.Accid, unitInfo.Src2, unitInfo.Des2);
                        // Keywords are updated before creatives, and creatives only when the
                        // keyword update succeeded; the unit row itself has already been changed
                        // either way.
                        if (result_updateKeyword.code == OpResult.STATUS.SUCCESS)
                        {
                            // On a rename the creative result stands for the whole chain, so the
                            // unit's own successful update result is not added to the list.
                            UnitOpResult result_updateIdea = this.updateIdea(cid, unitInfo.Accid, unitInfo.Src2, unitInfo.Des2);
                            resultList.Add(result_updateIdea);
                        }
                        else
                        {
                            resultList.Add(result_updateKeyword);
                        }
                    }
                    else
                    {
                        resultList.Add(result_update);
                    }
                }
                else
                {
                    // The name-based mode; for a unit found through the fallback this also writes
                    // the caller's seid onto the row.
                    result_update = this.updateUnitSpecific(cid, unitInfo, false);
                    resultList.Add(result_update);
                }
            }
            // Runs once after all units, like the other batch methods.
            closeMySqlConnection();
            return resultList;
        }

        /// <summary>
        /// Sets des2 and updatetime on all non-deleted Idea rows for this cid, accid and src2; it
        /// is only called after a rename in UpdateUnit, with the new name.
        /// </summary>
        private UnitOpResult updateIdea(int cid, int accid, string src2, string updateDes2)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.UPDATE);

            string updateString = "id=id";

            updateString = updateString + ",des2=@setDes2";

            // DateTime.Now is taken when the statement is built and written in its default text
            // form.
            updateString = updateString + ",updatetime='" + DateTime.Now + "'";
            String sql = String.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // Rows already marked with pause -1 keep their old des2.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src2=@src2 and pause<>-1 ",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea",cid), updateString, cid, accid);
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@setDes2", updateDes2), buildParameter("@src2", src2) });
                // Zero rows changed still counts as success, so a unit without any creative does
                // not fail the rename.
                if (nRet >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.UPDATEIDEADB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.UPDATEIDEADB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "updateIdea常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Sets des2 and updatetime on all non-deleted AD3 rows for this cid, accid and src2, with
        /// the same zero-rows-is-success rule as updateIdea; UpdateUnit runs it before updateIdea.
        /// </summary>
        private UnitOpResult updateKeyword(int cid, int accid, string src2, string updateDes2)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.UPDATE);

            string updateString = "id=id";

            updateString = updateString + ",des2=@setDes2";

            updateString = updateString + ",updatetime='" + DateTime.Now + "'";
            String sql = String.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // Only src2 and the two ids select rows here, not src1.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src2=@src2  and pause<>-1",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3",cid), updateString, cid, accid);
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@setDes2", updateDes2), buildParameter("@src2", src2) });
                if (nRet >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "updateKeywordSql异常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the live AD2 row (pause not -1) for a unit, by seid when one is given, otherwise
        /// by des2 among rows whose seid is NULL or empty. On success returnMsg is byseid or bydes2
        /// to tell the caller which key matched, and MyUnit holds the row. With isUpdate true a
        /// seid miss falls back to the des2 lookup; with false it fails with UNITNOEXIST.
        /// </summary>
        private UnitOpResult checkUnitExistWithUpdateUnit(int cid, int accid, string src1, string des2, string seid, bool isUpdate)
        {
            // Rejected des2 values stop the check before any query, even when the lookup would go
            // by seid.
            UnitOpResult result_des2 = advancedOperator.validateUnit(des2);
            if (result_des2.code == OpResult.STATUS.FAIL)
            {
                return result_des2;
            }

            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.CHECK);
            //根据该单元的seid(不为空)或des2(seid为空)查找是否存在且未删除的单元
            string sql = string.Empty;

            string sql2 = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                // The seid lookup; des2 plays no part in it.
                sql = string.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime from {0} where cid={1} and accid={2} and pause<>-1 and src1=@src1 and seid=@seid",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid), cid, accid);
            
                // The des2 lookup only sees rows without a seid, so a named row that already has a
                // seid is never matched by name.
                sql2 = string.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime from {0} where cid={1} and accid={2} and pause<>-1 and src1=@src1 and des2=@des2 and (seid is null or seid='') ",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid), cid, accid);
                bool useDes2 = false;
                // Null and empty seid both choose the des2 lookup; for example seid "" with des2
                // "abc" runs sql2 and reports bydes2.
                if (string.IsNullOrEmpty(seid))
                {
                    sql = sql2;
                    useDes2 = true;
                }

                conn = getMySqlConnection(@cid);
                // All three parameters are passed whichever text runs; a parameter whose name does
                // not appear in the chosen statement is simply not referenced by it.
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@seid", seid), buildParameter("@des2", des2) });
                if (rd.Read())
                {
                    result.code = OpResult.STATUS.SUCCESS;
                    result.MyUnit = BuildUnit(rd);
                    // useDes2 is true only when no seid was given, so a row found by the first
                    // query is reported with the key that query used.
                    if (useDes2)
                    {
                        result.returnMsg = "bydes2";
                    }
                    else
                    {
                        result.returnMsg = "byseid";
                    }
                }
                else
                {
                    // Only the update path retries, and only after a seid lookup missed; a des2
                    // lookup that missed has nothing left to try.
                    if (isUpdate && !useDes2)
                    {
                        // The first reader is closed before the second query runs on the same
                        // connection, since a MySqlConnection allows one open reader at a time.
                        rd.Close();
                        rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql2, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@des2", des2) });
                        if (rd.Read())
                        {
                            result.code = OpResult.STATUS.SUCCESS;
                            result.returnMsg = "bydes2";
                            result.MyUnit = BuildUnit(rd);
                        }
                        else
                        {
                            result.code = OpResult.STATUS.FAIL;
                            result.failType = OpResult.FAIL_TYPE.UNITNOEXIST;
                            result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                        }
                    }
                    else
                    {
                        // Reached when the des2 lookup missed, or when a seid lookup missed during
                        // a delete.
                        result.code = OpResult.STATUS.FAIL;
                        result.failType = OpResult.FAIL_TYPE.UNITNOEXIST;
                        result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                    }
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "checkUnitExistWithUpdateUnit异常 ,sql=" + sql, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 根据计划src1获取未删除的单元信息（不包含关键字信息）
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">account id</param>
        /// <param name="src1">计划src1</param>
        /// <returns></returns>
        public List<Unit> GetUnitByPlanId(int cid, int accid, string src1)
        {
            List<Unit> unitList = new List<Unit>();
            MySqlDataReader rd = null;

            string sql = string.Empty;
            try
            {
                Unit unit;
                // Returns every non-deleted AD2 row under this src1, in whatever order the
                // database yields them; an empty list means none exist.
                sql = string.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} and pause<>-1 AND src1=@src1",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
                conn = getMySqlConnection(@cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1) });
                // Each row is mapped through BuildUnit, so a row with a NULL in one of its parsed
                // numeric or date columns makes the whole call throw.
                while (rd.Read())
                {
                    unit = new Unit();
                    unit = BuildUnit(rd);
                    unitList.Add(unit);
                }
            }
            catch (Exception ex)
            {
                Utility.log.Error("[" + method + "] " + "GetUnitByPlanId异常,sql=" + sql, ex);
                // Read failures are logged and rethrown, so callers never receive a partial list.
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return unitList;
        }

        /// <summary>
        /// 删除单元对应的所有关键字
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">account id</param>
        /// <param name="src1">计划src1</param>
        /// <param name="src2">单元src2</param>
        /// <returns></returns>
        private UnitOpResult deleteKeyword(int cid, int accid, string src1, string src2)
        {
            // Marks as deleted, with pause -1 and the current updatetime, every non-deleted AD3
            // row under this src1 and src2; zero matching rows still gives SUCCESS.
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.DELETE);
            string updateString = "id=id";
            updateString = updateString + ",pause=-1";
            updateString = updateString + ",updatetime='" + DateTime.Now + "'";
            String sql = string.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // Both src1 and src2 must match here, unlike updateKeyword which matches on src2
                // alone.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and src2=@src2  and pause<>-1",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3",cid), updateString, cid, accid);
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@src2", src2) });
                // Only a negative count, or an exception, becomes DELETEKEYWORDDB.
                if (nRet >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "deleteKeyword异常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 删除单元对应的所有创意
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">account id</param>
        /// <param name="src1">计划src1</param>
        /// <param name="src2">单元src2</param>
        /// <returns></returns>
        private UnitOpResult deleteIdea(int cid, int accid, string src1, string src2)
        {
            // Marks as deleted every non-deleted Idea row under this src1 and src2, the same way
            // deleteKeyword does for AD3; it is the last step of a unit deletion.
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.UPDATE);
            string updateString = "id=id";
            updateString = updateString + ",pause=-1";
            updateString = updateString + ",updatetime='" + DateTime.Now + "'";
            String sql = String.Empty;
            try
            {
                conn = getMySqlConnection(@cid);
                // Rows already at pause -1 are left untouched, so running the cascade twice
                // changes nothing the second time.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and src2=@src2 and pause<>-1 ",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea",cid), updateString, cid, accid);
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@src2", src2) });
                if (nRet >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DELETEIDEADB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DELETEIDEADB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "deleteIdea常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 获取已删除的单元信息（不包含关键字信息）
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">account id</param>
        /// <param name="src1">planid</param>
        /// <param name="seid">单元seid</param>
        /// <returns></returns>
        private Unit GetUnitBySeidWithPaused(int cid,int accid, string src1, string seid, string src2)
        {
            // Reads the AD2 row that has already been marked deleted (pause -1) for this src1,
            // seid and src2; DeleteUnit uses it to confirm the unit delete and to get the keys for
            // the cascades.
            Unit unit = null;
            MySqlDataReader rd = null;
            string sql = string.Empty;
            try
            {
                // A null seid arrives as '' through buildParameter, so a row whose seid is NULL
                // cannot match this query.
                sql = string.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime  FROM {0} WHERE cid={1} AND accid={2} and pause=-1 AND src1=@src1 and seid=@seid and src2=@src2",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
                conn = getMySqlConnection(@cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@seid", seid), buildParameter("@src2", src2) });
                if (rd.Read())
                {
                    unit = new Unit();
                    unit = BuildUnit(rd);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown; the method then returns null, which
                // DeleteUnit reports as GETDELETEDUNITDB, the same as when no row matched.
                Utility.log.Error("[" + method + "] " + "GetUnitBySeidWithPaused异常,sql=" + sql, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return unit;

        }
        /// <summary>
        /// 删除单元信息
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="unitInfo">单元信息</param>
        /// <returns></returns>
        private UnitOpResult deleteUnitSpecific(int cid, Unit unitInfo)
        {
            // The connection is fetched before the try block, so a failure here propagates to
            // DeleteUnit instead of becoming a failed result.
            conn = getMySqlConnection(@cid);
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.DELETE);
            string updateString = "id=id";

            updateString = updateString + ",pause=-1";

            updateString = updateString + ",updatetime='" + DateTime.Now + "'";

            String sql = String.Empty;
            try
            {
                // The unit must match on src1, seid and src2 and still be live; a second delete of
                // the same unit therefore changes no row and fails.
                sql = string.Format(@"UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and pause<>-1 and seid=@seid and src2=@src2",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), updateString, cid, unitInfo.Accid);
                int nRet = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", unitInfo.Src1), buildParameter("@seid", unitInfo.SeId), buildParameter("@src2", unitInfo.Src2) });
                if (nRet > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    // No failType or errorMsg is set on this path, so the result only carries
                    // FAIL.
                    result.code = OpResult.STATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                Utility.log.Error("[" + method + "] " + "deleteUnitSpecific异常,sql=" + sql, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 删除单元
        /// </summary>
        /// <param name="unitList">单元List</param>
        /// <param name="cid">cid</param>
        /// <returns></returns>
        public List<UnitOpResult> DeleteUnit(List<Unit> unitList, int cid)
        {

            // Per unit: the src1 check, the live-unit lookup without fallback, the soft delete of
            // that row, a re-read confirming it is now at pause -1, then the keyword and creative
            // cascades. One result per input unit is appended, either the first failing step or,
            // when every step passed, the creative delete result.
            List<UnitOpResult> resultList = new List<UnitOpResult>();
            foreach (Unit unitInfo in unitList)
            {
                UnitOpResult result_CheckPlan = this.checkPlanExistWithSrc1(cid, unitInfo.Accid, unitInfo.Src1);
                if (result_CheckPlan.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckPlan);
                    continue;
                }
                // isUpdate false disables the fallback, so a unit with a seid is found only by
                // that seid and a unit without one only by des2 among rows with an empty seid.
                UnitOpResult result_CheckUnit = this.checkUnitExistWithUpdateUnit(cid, unitInfo.Accid, unitInfo.Src1, unitInfo.Des2, unitInfo.SeId, false);
                if (result_CheckUnit.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_CheckUnit);
                    continue;
                }
                // The unit that the check found (by seid, or by name when it has none) is the one
                // deleted, and its keywords and creatives are the ones cascaded.
                UnitOpResult result_deleteUnit = this.deleteUnitSpecific(cid, result_CheckUnit.MyUnit);
                // A failed unit delete stops this unit before the cascade, so its keywords and
                // creatives stay live.
                if (result_deleteUnit.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_deleteUnit);
                    continue;
                }
                //获取seid对应的已删除单元
                Unit unit = GetUnitBySeidWithPaused(cid, unitInfo.Accid, unitInfo.Src1, unitInfo.SeId, result_CheckUnit.MyUnit.Src2);
                // No deleted row found, or the lookup hit an error: the cascades are skipped and a
                // GET result with GETDELETEDUNITDB is reported for this unit.
                if (unit == null)
                {
                    UnitOpResult UnitGetResult = new UnitOpResult(OpResult.OPER_TYPE.GET);
                    UnitGetResult.code = OpResult.STATUS.FAIL;
                    UnitGetResult.failType = OpResult.FAIL_TYPE.GETDELETEDUNITDB;
                    UnitGetResult.errorMsg = OpResult.GetErrorMsgByFailCode(UnitGetResult.failType);
                    resultList.Add(UnitGetResult);
                    continue;
                }
                // The cascade keys come from the re-read deleted row, so keywords and creatives
                // follow its src1 and src2.
                UnitOpResult result_deleteKeyword = this.deleteKeyword(cid, unit.Accid, unit.Src1, unit.Src2);
                if (result_deleteKeyword.code == OpResult.STATUS.FAIL)
                {
                    resultList.Add(result_deleteKeyword);
                    continue;
                }
                UnitOpResult result_deleteIdea = this.deleteIdea(cid, unit.Accid, unit.Src1, unit.Src2);
                // Only the creative result is appended here; the earlier successful steps are not
                // added separately.
                resultList.Add(result_deleteIdea);

            }
            // Runs once after the loop, like AddUnit and UpdateUnit.
            closeMySqlConnection();
            return resultList;
        }
        /// <summary>
        /// 根据单元src2获取单元..
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns></returns>
        public Unit GetUnitBySrc2(int cid, int accid, string src1, string src2)
        {
            Unit unit = null;
            MySqlDataReader rd = null;
            String sql = null;
            try
            {
                // Deleted rows are excluded; if several live rows share src1 and src2, the first
                // row read is returned.
                sql = String.Format(@"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 and pause<>-1 AND src2=@src2",
                   MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
                conn = getMySqlConnection(@cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@src2", src2) });
                // No matching row leaves unit null, which callers such as updateUnitSpecific pass
                // on as MyUnit.
                if (rd.Read())
                {
                    unit = BuildUnit(rd);
                }
            }
            catch (Exception ex)
            {
                Utility.log.Error("[" + method + "] " + "GetUnitBySrc2单元异常,sql=" + sql, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return unit;
        }
        /// <summary>
        /// 根据单元Seid获取单元..
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="unitSeid"></param>
        /// <returns></returns>
        public Unit GetUnitBySeId(int cid, int accid, string src1, string unitSeid)
        {
            Unit unit = null;
            MySqlDataReader rd = null;
            // With a null or empty src1 no query runs and null is returned.
            if (!string.IsNullOrEmpty(src1))
            {
                conn = getMySqlConnection(@cid);
                // There is no pause filter, so rows marked deleted are returned as well.
                string sql = @"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 AND seid=@seid";
                sql = String.Format(sql, MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
                try
                {
                    rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@seid", unitSeid) });
                    // Every row is read and each one overwrites the last, so with several matches
                    // the result is the last row in the database's unspecified order.
                    while (rd.Read())
                    {
                        unit = BuildUnit(rd);
                    }
                }
                catch (Exception ex)
                {
                    Utility.log.Error("[" + method + "] " + "GetUnitBySeId单元异常,sql=" + sql, ex);
                    throw ex;
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// 根据单元Seid获取单元（包含已删除单元）..
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="unitSeid"></param>
        /// <returns></returns>
        public Unit GetUnitBySeIdWithPause(int cid, int accid, string src1, string unitSeid)
        {
            Unit unit = null;
            MySqlDataReader rd = null;
            // As in GetUnitBySeId, an empty src1 returns null without touching the database.
            if (!string.IsNullOrEmpty(src1))
            {
                conn = getMySqlConnection(@cid);
                // Without a pause filter, deleted rows are included and the ORDER BY decides which
                // one wins.
                string sql = @"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 AND seid=@seid ORDER BY pause DESC ,createtime DESC";
                sql = String.Format(sql, MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
                try
                {
                    rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@seid", unitSeid) });
                    // The first row is the one the order prefers: a live unit before a deleted
                    // one, the newest first.
                    if (rd.Read())
                    {
                        unit = BuildUnit(rd);
                    }
                }
                catch (Exception ex)
                {
                    Utility.log.Error("[" + method + "] " + "GetUnitBySeId单元异常,sql=" + sql, ex);
                    throw ex;
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// Looks up a unit by des2 under this src1 among rows whose seid is exactly an empty
        /// string; no pause filter is applied, and a row whose seid is NULL does not match because
        /// NULL is not equal to ''.
        /// </summary>
        public Unit GetUnitByUnitName(int cid, int accid, string src1, string unitName)
        {
            Unit unit = null;
            MySqlDataReader rd = null;
            // Table name and integer ids are formatted into the text before any connection is
            // opened.
            string sql = @"SELECT cid,accid,src1,src2,seid,des2,pause,status,maxprice,negativeWords,exactNegativeWords,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 and des2=@des2 and seid=''";
            sql = String.Format(sql, MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid), cid, accid);
            try
            {
                conn = getMySqlConnection(cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@src1", src1), buildParameter("@des2", unitName) });
                // Like GetUnitBySeId, the last row read is the one returned when several match.
                while (rd.Read())
                {
                    unit = BuildUnit(rd);
                }
            }
            catch (Exception ex)
            {
                Utility.log.Error("[" + method + "] " + "GetUnitByUnitName单元异常,sql=" + sql, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return unit;
        }

        /// <summary>
        /// Maps the current reader row to a Unit by column name; the reader must already be
        /// positioned on a row by Read and must expose all thirteen columns these queries select.
        /// </summary>
        public Unit BuildUnit(MySqlDataReader rd)
        {
            Unit unit = new Unit();
            try
            {
                // A NULL column becomes an empty string through DBNull's ToString, which int.Parse
                // rejects, so the catch below logs and rethrows.
                unit.Cid = int.Parse(rd["cid"].ToString());
                unit.Accid = int.Parse(rd["accid"].ToString());
                unit.Src1 = rd["src1"].ToString();
                unit.Src2 = rd["src2"].ToString();
                // NULL text columns such as seid arrive as empty strings, so callers cannot tell
                // NULL from '' after mapping.
                unit.SeId = rd["seid"].ToString();
                unit.Des2 = rd["des2"].ToString();
                unit.Pause = int.Parse(rd["pause"].ToString());
                unit.Status = int.Parse(rd["status"].ToString());
                // float.Parse and DateTime.Parse read the text form produced by ToString under the
                // current culture, so both parsing and formatting depend on the same thread
                // culture.
                unit.MaxPrice = float.Parse(rd["maxprice"].ToString());
                unit.NegativeWords = rd["negativeWords"].ToString();
                unit.ExactNegativeWords = rd["exactNegativeWords"].ToString();
                unit.CreateTime = DateTime.Parse(rd["createtime"].ToString());
                unit.UpdateTime = DateTime.Parse(rd["updatetime"].ToString());
            }
            catch (Exception ex)
            {
                string logSql = "[" + method + "] " + "BuildUnit单元异常：";
                Utility.log.Error(logSql, ex);
                // The mapping error is logged without the SQL and rethrown, so each caller's own
                // catch decides whether it turns into a failed result or a further throw.
                throw ex;
            }
            return unit;
        }
    }
}
