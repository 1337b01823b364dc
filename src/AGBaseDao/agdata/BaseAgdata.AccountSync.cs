/*
 * Reads and writes per-account data in the local SQLite store through the shared sqlite connection
 * of BaseAgdata. Download results go into DOWNLOAD_INFO in one transaction, and the newest row for
 * an account is read back as a display pair. UpdateLocalDataParentID gets per-account add, update
 * and delete table names from CommonDaoUtil, queues ID rewrites and deletes as literal SQL, and
 * runs them in one transaction. The other methods look up keywords across the AD1, AD2 and AD3
 * tables, add an index, and count rows. Each logs exceptions and returns a default value instead
 * of throwing.
 */
using AGBaseDao.Utils;
using NorraTor.Common.DbReltOprt;
using NorraTor.Entity;
using NorraTor.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using SQLite;
namespace AGBaseDao.agdata
{
	public partial class BaseAgdata
	{
		/// <summary>
		/// Queues one DOWNLOAD_INFO insert per account and runs them all in a single transaction. A
		/// null list returns false. An empty list still reaches Transaction with no statements. Any
		/// exception is logged and sets transactionResult to -1, so the method then returns false, as a
		/// negative result from Transaction does.
		/// </summary>
		public bool AddDownloadAccountResultInfo(List<AGBaseEntity.Entity.AGSmbAccountInfo> downLoadaccInfoList)
		{
			if (downLoadaccInfoList == null)
			{
				return false;
			}
			int transactionResult = 0;
			try
			{
				string sql = null;
				SQLiteParameter[] values = null;
				List<string> sqls = new List<string>();
				List<SQLiteParameter[]> parameterArrays = new List<SQLiteParameter[]>();
				// Each account adds one statement and one parameter array at the same index, so
				// sqls and parameterArrays stay aligned for Transaction.
				foreach (AGBaseEntity.Entity.AGSmbAccountInfo accountInfo in downLoadaccInfoList)
				{
					sql = "insert into DOWNLOAD_INFO values(null,@ACCID,@DOWNLOADTIME,@STATUS,@MSG)";
					values = new SQLiteParameter[]
					{
						new SQLiteParameter("ACCID", accountInfo.Accid),
						new SQLiteParameter("DOWNLOADTIME", accountInfo.DownLoadTime),
						new SQLiteParameter("STATUS", accountInfo.Status),
						new SQLiteParameter("MSG", accountInfo.Msg)
					};
					sqls.Add(sql);
					parameterArrays.Add(values);
				}
				transactionResult = this.sqlite.Transaction(sqls.ToArray(), parameterArrays.ToArray());
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
				transactionResult = -1;
			}
			return (transactionResult < 0) ? false : true;
		}
		/// <summary>
		/// Returns a dictionary with at most one entry, keyed by accid, built from that account's
		/// DOWNLOAD_INFO row with the highest ID. It returns null when the query gives no rows or
		/// when any read or parse fails.
		/// </summary>
		public Dictionary<int, NameValuePair> GetAccountSyncInfoFromDB(int accid)
		{
			Dictionary<int, NameValuePair> syncInfo = null;
			try
			{
				// accid is an int, so it enters the SQL as plain digits. Descending ID order puts
				// the newest row first.
				string sqlString = "SELECT * FROM DOWNLOAD_INFO WHERE accid = " + accid.ToString() + " ORDER BY ID DESC";
				DataTable downloadInfoTable = this.sqlite.GetDataTable(sqlString);
				if (downloadInfoTable != null && downloadInfoTable.Rows.Count > 0)
				{
					foreach (DataRow downloadInfoRow in downloadInfoTable.Rows)
					{
						if (syncInfo == null)
						{
							syncInfo = new Dictionary<int, NameValuePair>();
						}
						// Only the first row passes this check. Every later row finds accid
						// already present and is skipped.
						if (!syncInfo.ContainsKey(accid))
						{
							NameValuePair nameValuePair = new NameValuePair();
							int statusCode = int.Parse(downloadInfoRow["STATUS"].ToString());
							string name = string.Empty;
							// Status codes 2 and 5 share one display name, and a code outside 0 to
							// 5 leaves Name as an empty string. A STATUS value that is not an
							// integer throws, and the whole result becomes null.
							switch (statusCode)
							{
							case 0:
								name = "下载成功";
								break;
							case 1:
								name = "下载失败";
								break;
							case 2:
							case 5:
								name = "用户中止";
								break;
							case 3:
								name = "上传成功";
								break;
							case 4:
								name = "上传失败";
								break;
							}
							nameValuePair.Name = name;
							// The time is written again with literal year, month and day
							// characters. Month, day and the 24-hour hour have no leading zeros,
							// and minutes always have two digits.
							nameValuePair.Value = DateTime.Parse(downloadInfoRow["DOWNLOADTIME"].ToString()).ToString("yyyy'年'M'月'd'日' H:mm");
							nameValuePair.AddtionalValue = downloadInfoRow["MSG"].ToString();
							syncInfo.Add(accid, nameValuePair);
						}
					}
				}
			}
			catch (Exception e)
			{
				CLLog.Error("执行GetAccountSyncStatusFromDB()时发生错误，错误原因为：" + e);
				syncInfo = null;
			}
			return syncInfo;
		}
		/// <summary>
		/// Finds rows of the account's AD3 table whose des3 equals keyword, ignoring ASCII case,
		/// and adds plan and unit columns from AD1 and AD2. AD3 is joined to AD2 on both src1 and
		/// src2, and AD2 to AD1 on src1. The left joins keep keyword rows that have no match.
		/// Failures, including a null keyword, are logged and an empty table is returned.
		/// </summary>
		public DataTable GetKeywordJoinAD1JoinAD2ByDes3(int accid, string keyword)
		{
			DataTable result = new DataTable();
			try
			{
				string planTable = "AD1_" + accid.ToString();
				string unitTable = "AD2_" + accid.ToString();
				string keywordTable = "AD3_" + accid.ToString();
				string sqlFormat = "select temp.accid as accid,temp.src1 as src1,temp.des1 as des1,temp.src2 as src2,temp.des2 as des2,temp.src3 as src3,temp.des3 as des3                                             ,temp.matchType as matchType,temp.pause as pause,temp.status as status,temp.price as price,temp.maxPrice as maxPrice,temp.quality as quality,temp.mobilequality as mobilequality,temp.priceRatio as priceRatio                                    from ({2} left join {1} on {2}.src1={1}.src1 and {2}.src2={1}.src2 left join {0} on {1}.src1 = {0}.src1) temp where temp.des3='{3}' COLLATE NOCASE";
				// Single quotes in the keyword are doubled so it stays inside the quoted literal.
				// The table names are built from the int accid.
				result = this.sqlite.GetDataTable(string.Format(sqlFormat, new object[]
				{
					planTable,
					unitTable,
					keywordTable,
					keyword.Replace("'", "''")
				}));
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Asks AGSqliteProps to build an index on the des3 column of the account's AD3 table, the
		/// column the keyword lookup filters on. Returns what CreateIndex reports.
		/// </summary>
		public bool CreateKeyworgDesIndexO(int accid)
		{
			bool result = true;
			try
			{
				string table = "AD3_" + accid.ToString();
				SQLite.SQLite database = this.sqlite;
				List<string> indexColumns = new List<string>();
				indexColumns.Add("des3");
				result = AGSqliteProps.CreateIndex(database, table, indexColumns);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Moves locally created plan and unit rows onto their server IDs, and removes deleted
		/// plans and units from the account's local change tables, all in one transaction. The add
		/// dictionaries map a local ID to a pair whose Value holds the server ID, and the unit
		/// dictionary is grouped by plan. The delete inputs list plan IDs and, for each plan, unit
		/// IDs. Each of the four collections is null-checked, and a null one adds no statements.
		/// Statements are built with string.Format from long values and table names, so Transaction
		/// gets no parameters.
		/// </summary>
		public bool UpdateLocalDataParentID(int accid, Dictionary<long, NameValuePair> allAddPlanDataDic, Dictionary<long, Dictionary<long, NameValuePair>> allAddUnitDataDic, List<long> allDeletePlanId, Dictionary<long, List<long>> allDeleteUnitId)
		{
			int transactionResult = 0;
			try
			{
				string sql = null;
				long serverPlanId = 0L;
				long serverUnitId = 0L;
				NameValuePair nameValuePair = null;
				Dictionary<long, NameValuePair> planUnitIds = null;
				List<string> sqls = new List<string>();
				List<string> groupTables = new List<string>();
				List<string> childTables = new List<string>();
				// groupTables receives the group-level tables and childTables receives the keyword, idea,
				// sublink, image and phone tables. Both lists are added to again at the later
				// refill.
				this.GetLocalAddTablename(accid, groupTables, childTables);
				if (allAddPlanDataDic != null)
				{
					using (Dictionary<long, NameValuePair>.KeyCollection.Enumerator planEnumerator = allAddPlanDataDic.Keys.GetEnumerator())
					{
						while (planEnumerator.MoveNext())
						{
							long localPlanId = planEnumerator.Current;
							nameValuePair = allAddPlanDataDic[localPlanId];
							// If TryParse fails it sets serverPlanId to 0, and entries that do not parse
							// to a positive ID are skipped. Example: local key -3 with value
							// "12345" queues UPDATE ... SET src1 = 12345 WHERE src1= -3 on every
							// add table.
							long.TryParse(nameValuePair.Value.ToString(), out serverPlanId);
							if (serverPlanId > 0L)
							{
								using (List<string>.Enumerator groupTableEnumerator = groupTables.GetEnumerator())
								{
									while (groupTableEnumerator.MoveNext())
									{
										string groupTable = groupTableEnumerator.Current;
										sql = string.Format("UPDATE {0} SET src1 = {1} WHERE src1= {2}", groupTable, serverPlanId, localPlanId);
										sqls.Add(sql);
									}
								}
								using (List<string>.Enumerator childTableEnumerator = childTables.GetEnumerator())
								{
									while (childTableEnumerator.MoveNext())
									{
										string childTable = childTableEnumerator.Current;
										sql = string.Format("UPDATE {0} SET src1 = {1} WHERE src1= {2}", childTable, serverPlanId, localPlanId);
										sqls.Add(sql);
									}
								}
							}
						}
					}
				}
				if (allAddUnitDataDic != null)
				{
					using (Dictionary<long, Dictionary<long, NameValuePair>>.KeyCollection.Enumerator unitPlanEnumerator = allAddUnitDataDic.Keys.GetEnumerator())
					{
						while (unitPlanEnumerator.MoveNext())
						{
							long planId = unitPlanEnumerator.Current;
							planUnitIds = allAddUnitDataDic[planId];
							using (Dictionary<long, NameValuePair>.KeyCollection.Enumerator unitEnumerator = planUnitIds.Keys.GetEnumerator())
							{
								while (unitEnumerator.MoveNext())
								{
									long localUnitId = unitEnumerator.Current;
									// Example: unit key -7 with value "678" queues UPDATE ... SET
									// src2 = 678 WHERE src2 = -7 on each child add table. TryParse
									// resets serverUnitId for every entry, so a failed parse
									// cannot reuse the previous ID.
									long.TryParse(planUnitIds[localUnitId].Value.ToString(), out serverUnitId);
									if (serverUnitId > 0L)
									{
										// Unit IDs are rewritten only in the child-level tables,
										// since group tables are keyed by src1 alone here.
										// Matching uses src2 only, without the outer plan key
										// planId.
										using (List<string>.Enumerator childTableEnumerator = childTables.GetEnumerator())
										{
											while (childTableEnumerator.MoveNext())
											{
												string childTable = childTableEnumerator.Current;
												sql = string.Format("UPDATE {0} SET src2 = {1} WHERE src2 = {2}", childTable, serverUnitId, localUnitId);
												sqls.Add(sql);
											}
										}
									}
								}
							}
						}
					}
				}
				// This appends the update and delete table names to groupTables and childTables rather than
				// replacing them. The delete loops therefore also hit the add tables, after the ID
				// rewrites have been queued.
				this.GetLocalUpdateAndDelTablename(accid, groupTables, childTables);
				if (allDeletePlanId != null)
				{
					using (List<long>.Enumerator deletedPlanEnumerator = allDeletePlanId.GetEnumerator())
					{
						while (deletedPlanEnumerator.MoveNext())
						{
							long deletedPlanId = deletedPlanEnumerator.Current;
							// Only positive plan IDs are deleted. Each one is removed, matching on
							// src1, from every group and child table gathered so far.
							if (deletedPlanId > 0L)
							{
								using (List<string>.Enumerator groupTableEnumerator = groupTables.GetEnumerator())
								{
									while (groupTableEnumerator.MoveNext())
									{
										string groupTable = groupTableEnumerator.Current;
										sql = string.Format("DELETE FROM {0} WHERE src1= {1}", groupTable, deletedPlanId);
										sqls.Add(sql);
									}
								}
								using (List<string>.Enumerator childTableEnumerator = childTables.GetEnumerator())
								{
									while (childTableEnumerator.MoveNext())
									{
										string childTable = childTableEnumerator.Current;
										sql = string.Format("DELETE FROM {0} WHERE src1= {1}", childTable, deletedPlanId);
										sqls.Add(sql);
									}
								}
							}
						}
					}
				}
				if (allDeleteUnitId != null)
				{
					using (Dictionary<long, List<long>>.KeyCollection.Enumerator deletedUnitPlanEnumerator = allDeleteUnitId.Keys.GetEnumerator())
					{
						while (deletedUnitPlanEnumerator.MoveNext())
						{
							long planId = deletedUnitPlanEnumerator.Current;
							// Unit deletes are skipped for plan keys that are not positive, and
							// they touch only child tables. There a row must match both the plan
							// in src1 and the unit in src2. Example: plan 10 with unit 20 queues
							// DELETE FROM t WHERE src1= 10 and src2= 20 for each child table.
							if (planId > 0L)
							{
								using (List<long>.Enumerator deletedUnitEnumerator = allDeleteUnitId[planId].GetEnumerator())
								{
									while (deletedUnitEnumerator.MoveNext())
									{
										long deletedUnitId = deletedUnitEnumerator.Current;
										using (List<string>.Enumerator childTableEnumerator = childTables.GetEnumerator())
										{
											while (childTableEnumerator.MoveNext())
											{
												string childTable = childTableEnumerator.Current;
												sql = string.Format("DELETE FROM {0} WHERE src1= {1} and src2= {2}", childTable, planId, deletedUnitId);
												sqls.Add(sql);
											}
										}
									}
								}
							}
						}
					}
				}
				// An exception thrown while building the statements is logged and sets transactionResult to -1,
				// so the method returns false.
				transactionResult = this.sqlite.Transaction(sqls.ToArray(), null);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
				transactionResult = -1;
			}
			// Only a negative Transaction result counts as failure. Any result of zero or more
			// returns true.
			return (transactionResult < 0) ? false : true;
		}
		/// <summary>
		/// Adds one table name to the group list and five to the child list, for the Group,
		/// Keyword, Idea, Sublink, Image and Phone levels. Each name is the add-table name, an
		/// underscore and accid, so accid 42 gives names ending in _42.
		/// </summary>
		private void GetLocalAddTablename(int accid, List<string> uTableNameList, List<string> kwAndideaTableNameList)
		{
			string item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Group), accid);
			uTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Keyword), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Idea), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Sublink), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Image), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Phone), accid);
			kwAndideaTableNameList.Add(item);
		}
		/// <summary>
		/// Adds the update and delete table names for the same six levels: two to the group list
		/// and ten to the child list. After both helpers run on the same lists,
		/// UpdateLocalDataParentID holds three group tables and fifteen child tables.
		/// </summary>
		private void GetLocalUpdateAndDelTablename(int accid, List<string> uTableNameList, List<string> kwAndideaTableNameList)
		{
			string item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Group), accid);
			uTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Group), accid);
			uTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Keyword), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Keyword), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Idea), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Idea), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Sublink), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Sublink), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Image), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Image), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Phone), accid);
			kwAndideaTableNameList.Add(item);
			item = string.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Phone), accid);
			kwAndideaTableNameList.Add(item);
		}
		/// <summary>
		/// Counts distinct combinations of the given columns by selecting them with distinct and
		/// counting the returned rows in memory. A null or empty column array, or any error, gives
		/// 0. Column and table names go into the SQL without quotes.
		/// </summary>
		public int GetTableRowCntU(string tableName, string[] distinct)
		{
			int result = 0;
			try
			{
				if (distinct == null || distinct.Length == 0)
				{
					return result;
				}
				StringBuilder selectList = new StringBuilder();
				selectList.Append("distinct ");
				string[] columns = distinct;
				for (int i = 0; i < columns.Length; i++)
				{
					string arg = columns[i];
					selectList.AppendFormat(" {0} ,", arg);
				}
				// Removing the last character drops the trailing comma. Example: {"src1","src2"}
				// gives select distinct  src1 , src2  from t.
				string sqlString = string.Format("select {0} from {1}", selectList.Remove(selectList.Length - 1, 1).ToString(), tableName);
				DataTable distinctRows = this.sqlite.GetDataTable(sqlString);
				if (distinctRows != null)
				{
					result = distinctRows.Rows.Count;
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Returns count(*) for the table, read through the cnt alias. Gives 0 when the query fails
		/// or does not return exactly one row.
		/// </summary>
		public int GetTableRowCnt(string table)
		{
			int result = 0;
			try
			{
				string sqlString = string.Format("select count(*) as cnt from {0}", table);
				DataTable countTable = this.sqlite.GetDataTable(sqlString);
				if (countTable != null && countTable.Rows.Count == 1)
				{
					result = Convert.ToInt32(countTable.Rows[0]["cnt"]);
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Counts distinct folderId values in the account's Monitor table. Returns 0 without
		/// querying when that table does not exist, and 0 on any error.
		/// </summary>
		public int GetMonitorFolderCount(int accid)
		{
			int result = 0;
			try
			{
				if (this.sqlite.IsTableExisted(string.Format("Monitor_{0}", accid)))
				{
					string sqlString = string.Format("select count(distinct(folderId)) as cnt from Monitor_{0}", accid);
					DataTable countTable = this.sqlite.GetDataTable(sqlString);
					if (countTable != null && countTable.Rows.Count == 1)
					{
						result = Convert.ToInt32(countTable.Rows[0]["cnt"]);
					}
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
	}
}
