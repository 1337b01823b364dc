/*
 * Wraps a Settings table in one SQLite database, which the constructor opens and Close closes with
 * the same data source and password. Reads build SQL text with quotes doubled by EscapeSql. Writes
 * replace a row by deleting and inserting it in one transaction, and the token methods match rows
 * by itemKey alone. Exceptions are logged, and the methods return null, false or nothing instead
 * of throwing.
 */
using AGBaseDao.Utils;
using AGBaseEntity.agSetting;
using NorraTor.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace AGBaseDao.agsetting
{
	public class AgSetting
	{
		private SQLite.SQLite sqlite = null;
		private string _datasource = null;
		private string _password = null;
		public AgSetting(string datasource, string password)
		{
			this._datasource = datasource;
			this._password = password;
			this.sqlite = new SQLite.SQLite();
			this.sqlite.OpenDB(datasource, password);
		}
		/// <summary>
		/// Doubles single quotes so a value stays inside a quoted SQL literal. A null value stays
		/// null, which string.Format writes as nothing, so the SQL compares against ''.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		public void Close()
		{
			if (this.sqlite != null)
			{
				this.sqlite.CloseDB(this._datasource, this._password);
			}
		}
		/// <summary>
		/// Returns the rows that match cid, itemKey and itemType all together, or null if the query
		/// throws.
		/// </summary>
		public DataTable GetSettingInfo(int cid, string itemType, string itemKey)
		{
			DataTable result = null;
			try
			{
				string sqlString = string.Format("select cid,itemType,itemKey,itemName,itemValue from Settings where cid={0} and itemKey='{1}' and itemType='{2}'", cid, EscapeSql(itemKey), EscapeSql(itemType));
				result = this.sqlite.GetDataTable(sqlString);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Builds a where clause from only the fields the condition marks as specified. The first
		/// one starts with where and the rest are joined with and. Example: cid 3 and key "k" give
		/// where cid=3 and itemKey='k'. A condition with no field specified selects every row, and
		/// a null condition returns null without querying.
		/// </summary>
		public DataTable GetSettingInfo(SettingsInfo condition)
		{
			DataTable result = null;
			try
			{
				string sqlFormat = "select cid,itemType,itemKey,itemName,itemValue, updateTime from Settings {0}";
				if (condition != null)
				{
					StringBuilder whereClause = new StringBuilder();
					if (condition.IsCidSpecified)
					{
						whereClause.Append(string.Format(" where cid={0}", condition.Cid));
					}
					if (condition.IsItemTypeSpecified)
					{
						if (whereClause.Length == 0)
						{
							whereClause.Append(string.Format(" where itemType='{0}'", EscapeSql(condition.ItemType)));
						}
						else
						{
							whereClause.Append(string.Format(" and itemType='{0}'", EscapeSql(condition.ItemType)));
						}
					}
					if (condition.IsItemKeySpecified)
					{
						if (whereClause.Length == 0)
						{
							whereClause.Append(string.Format(" where itemKey='{0}'", EscapeSql(condition.ItemKey)));
						}
						else
						{
							whereClause.Append(string.Format(" and itemKey='{0}'", EscapeSql(condition.ItemKey)));
						}
					}
					if (condition.IsItemNameSpecified)
					{
						if (whereClause.Length == 0)
						{
							whereClause.Append(string.Format(" where itemName='{0}'", EscapeSql(condition.ItemName)));
						}
						else
						{
							whereClause.Append(string.Format(" and itemName='{0}'", EscapeSql(condition.ItemName)));
						}
					}
					if (condition.IsItemValueSpecified)
					{
						if (whereClause.Length == 0)
						{
							whereClause.Append(string.Format(" where itemValue='{0}'", EscapeSql(condition.ItemValue)));
						}
						else
						{
							whereClause.Append(string.Format(" and itemValue='{0}'", EscapeSql(condition.ItemValue)));
						}
					}
					string sqlString = string.Format(sqlFormat, whereClause.ToString());
					result = this.sqlite.GetDataTable(sqlString);
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Replaces the setting for one cid, itemType and itemKey by deleting it and inserting the
		/// new values in one transaction. The new row is stamped with local time in the sortable
		/// "s" format. Null or empty text fields are stored as empty strings. Returns true only
		/// when Transaction returns a positive value, and a thrown exception leaves false.
		/// </summary>
		public bool SetSettingInfo(SettingsInfo info)
		{
			bool result = false;
			try
			{
				string deleteSql = string.Format("delete from Settings where cid={0} and itemType='{1}' and itemKey='{2}'", info.Cid, EscapeSql(info.ItemType), EscapeSql(info.ItemKey));
				int cid = info.Cid;
				string itemType = string.IsNullOrEmpty(info.ItemType) ? string.Empty : info.ItemType.Replace("'", "''");
				string itemKey = string.IsNullOrEmpty(info.ItemKey) ? string.Empty : info.ItemKey.Replace("'", "''");
				string itemName = string.IsNullOrEmpty(info.ItemName) ? string.Empty : info.ItemName.Replace("'", "''");
				string itemValue = string.IsNullOrEmpty(info.ItemValue) ? string.Empty : info.ItemValue.Replace("'", "''");
				string insertSql = string.Format("insert into Settings (id,cid,itemType,itemKey,itemName,itemValue,updateTime) VALUES (null,{0},'{1}','{2}','{3}','{4}','{5}')", new object[]
				{
					info.Cid,
					itemType,
					itemKey,
					itemName,
					itemValue,
					DateTime.Now.ToString("s")
				});
				List<string> sqls = new List<string>();
				sqls.Add(deleteSql);
				sqls.Add(insertSql);
				if (this.sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]) > 0)
				{
					result = true;
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			return result;
		}
		/// <summary>
		/// Deletes every row with this itemKey, whatever its cid or type, then inserts the new one
		/// with cid 0, in one transaction. The transaction result is not checked.
		/// </summary>
		public void InsertTokenSetting(SettingsInfo info)
		{
			try
			{
				string deleteSql = string.Format("delete from Settings where itemKey='{0}'", EscapeSql(info.ItemKey));
				string itemType = string.IsNullOrEmpty(info.ItemType) ? string.Empty : info.ItemType.Replace("'", "''");
				string itemKey = string.IsNullOrEmpty(info.ItemKey) ? string.Empty : info.ItemKey.Replace("'", "''");
				string itemName = string.IsNullOrEmpty(info.ItemName) ? string.Empty : info.ItemName.Replace("'", "''");
				string itemValue = string.IsNullOrEmpty(info.ItemValue) ? string.Empty : info.ItemValue.Replace("'", "''");
				string insertSql = string.Format("insert into Settings (id,cid,itemType,itemKey,itemName,itemValue,updateTime) VALUES (null,{0},'{1}','{2}','{3}','{4}','{5}')", new object[]
				{
					0,
					itemType,
					itemKey,
					itemName,
					itemValue,
					DateTime.Now.ToString("s")
				});
				List<string> sqls = new List<string>();
				sqls.Add(deleteSql);
				sqls.Add(insertSql);
				this.sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
		}
		/// <summary>
		/// Sets itemValue and updateTime on every row with this itemKey, using info.UpdateTime
		/// rather than the current time. No row is added when none matches.
		/// </summary>
		public void UpdateTokenSetting(SettingsInfo info)
		{
			try
			{
				string updateSql = string.Format("update Settings set itemValue = '{0}', updateTime = '{1}' where itemKey = '{2}'", EscapeSql(info.ItemValue), info.UpdateTime.ToString("s"), EscapeSql(info.ItemKey));
				this.sqlite.Transaction(new string[]
				{
					updateSql
				}, new SQLiteParameter[0][]);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
		}
		/// <summary>
		/// Removes the access_token and refresh_token rows for every cid in one statement.
		/// </summary>
		public void DeleteTokenSetting()
		{
			try
			{
				string deleteSql = string.Format("delete from Settings where itemKey='{0}' or itemKey = '{1}'", "access_token", "refresh_token");
				this.sqlite.Transaction(new string[]
				{
					deleteSql
				}, new SQLiteParameter[0][]);
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
		}
	}
}
