/*
 * Holds the AGUsers.RevConfig rows of one cid in memory, sorted by the row's type column, and
 * writes changes back to that table; it also reads two values from AGUsers.Registry. getRevConfig
 * runs a select for the cid and passes the reader to initFromDataReader. That method puts type 1
 * rows into per-eid detail lists and the event-name map and type 2 rows into revList, keeps the
 * type 3 row's cal as orev, and sets two flags from type 4 rows. Each write method opens its own
 * connection, logs and rethrows any exception, and closes the connection in finally. Some writes
 * rely on state loaded earlier: AddEvent numbers new events from evtMap, and addDefaultOrev and
 * updateOrev write the orev field, so a load or setOrev must come first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace FennoRix.Util
{
    [Serializable]
    public class RevConfig
    {
        /// <summary>
        /// Only getRevDef reads this field; every other database method takes cid as a parameter,
        /// and the parameter hides this field inside those methods.
        /// </summary>
        private int cid = 0;
        private String orev = ""; //axis 是值再转换为完整的表达式，cal是原始的表达式

        /// <summary>
        /// Set to true only by a type 4 row in initFromDataReader, so it stays false when the cid
        /// has no such row.
        /// </summary>
        private bool usingROI = false;
        private bool usingCPA = false;



        //eventid,eventname
        private Dictionary<int, string> evtMap = new Dictionary<int, string>();

        //将所有事件的detailMap 存放
        private Dictionary<int, List<RevDetailDef>> detailMap = new Dictionary<int, List<RevDetailDef>>();

        /// <summary>
        /// Holds the type 2 rows in the order the reader returned them; getRevByIndex and
        /// getRevItemConfig walk this list.
        /// </summary>
        private List<RevDef> revList = new List<RevDef>();
       
        /// <summary>
        /// Filled only by getALLEventName, with event name as key and eid as value.
        /// </summary>
        private Dictionary<string, int> evtNameMapEid = new Dictionary<string,int>();
        //cname ->param
        private Dictionary<string, string> cnameMapParam = new Dictionary<string, string>();



        public RevConfig()
        {
           
        }
        public Dictionary<int, string> getEvtMap()
        {
            return evtMap;
        }
        public String getOrev()
        {
            return orev;
        }
        public void setOrev(String orev)
        {
            this.orev = orev;
        }
        public bool getUsingROI()
        {
            return usingROI;
        }
        public bool getUsingCPA()
        {
            return usingCPA;
        }
        /**
	     * return how many events now
	     */
        public int addEvt(int eid, string evtName)
        {
            // A duplicate eid is not added and the stored name is kept, so the first name seen for
            // an eid wins.
            if (!evtMap.ContainsKey(eid))
            {
                evtMap.Add(eid, evtName);
                // The count after the add is returned, so the first event added gives 1; -1 marks
                // a duplicate.
                return evtMap.Count;
            }
            else
            {
                return -1;
            }
        }

        public int getEvtCount()
        {
            return evtMap.Count;
        }

        public List<int> getEvtCountList() {
            // Counts come from detailMap, not evtMap: one entry per eid that has detail rows, in
            // the dictionary's enumeration order.
            List<int> evtCounts = new List<int>();
           
            for (int i = 0; i < detailMap.Count; i++)
            {
                evtCounts.Add((detailMap.Values.ToArray()[i]).Count);
            }
            return evtCounts;
           
        }

   
        public int getRevCount()
        {
            return revList.Count;
        }


        public String getEvtNameByEid(int eid)
        {
            // The dictionary indexer throws KeyNotFoundException for an eid that was never added.
            return evtMap[eid];
        }
        public void addRevDetail(int eid, RevDetailDef revDetail)
        {
            // Details for the same eid go into one list; the first detail for an eid creates that
            // list.
            if (detailMap.ContainsKey(eid))
            {
                detailMap[eid].Add(revDetail);
            }
            else
            {
                List<RevDetailDef> tempList = new List<RevDetailDef>();
                tempList.Add(revDetail);
                detailMap.Add(eid, tempList);
            }
        }
        public List<RevDetailDef> getRevDetailListByEid(int eid)
        {
            // Returns the stored list itself, so a caller that changes it changes this object's
            // state.
            return detailMap[eid];
        }

        //得到detail列表 将detailmap中的list存放到一个list中
        public List<RevDetailDef> getRevDetailList()
        {
            // Flattens all per-eid lists into one new list; the list is new but the RevDetailDef
            // objects in it are shared.
            List<RevDetailDef> revDefList = new List<RevDetailDef>();
            for (int i = 0; i < detailMap.Count; i++)
            {
                revDefList.AddRange((detailMap.Values.ToList())[i]);
            }
            return revDefList;

        }


        /// <summary>
        /// Throws KeyNotFoundException when the eid has no details; otherwise a linear search on
        /// paramIndex, with null when no entry matches.
        /// </summary>
        public RevDetailDef getRevDetailByIndex(int eid, int index)
        {
            List<RevDetailDef> temp = detailMap[eid];
            for (int i = 0; i < temp.Count; i++)
            {
                if (index == temp[i].paramIndex)
                {
                    return temp[i];
                }
            }
            return null;
        }
        public void addRev(RevDef rev)
        {
            revList.Add(rev);
        }
        public List<RevDef> getRevList()
        {
            return revList;
        }
        /// <summary>
        /// Searches by the revIndex value, not by list position, and returns the first match or
        /// null.
        /// </summary>
        public RevDef getRevByIndex(int index)
        {
            for (int i = 0; i < revList.Count; i++)
            {
                if (index == revList[i].revIndex)
                {
                    return revList[i];
                }
            }
            return null;
        }


        /// <summary>
        /// Fills this instance from reader rows; the caller owns the connection, while this method
        /// only closes the reader on the empty case.
        /// </summary>
        public void initFromDataReader(MySql.Data.MySqlClient.MySqlDataReader rd)
        {

            // With no rows the reader is closed here and nothing is loaded.
            if (!rd.HasRows)
            {
                rd.Close();
                return;
            }
            while (rd.Read())
            {
                // The unboxing cast needs the type column to arrive as a 32-bit int. Type values
                // other than 1 to 4 fall through the switch and are ignored.
                int tempType = (int)rd["type"];
                switch (tempType)
                {
                    case 1:
                        //event def 
                        RevDetailDef revDetailDef = new RevDetailDef();
                        // param is stored as text and parsed here; a non-numeric value throws
                        // FormatException, and the rest of the load stops.
                        revDetailDef.paramIndex = int.Parse((string)rd["param"]);
                        revDetailDef.name = (string)rd["cname"];
                        revDetailDef.valtype = (string)rd["valtype"];
                        revDetailDef.eid = System.Convert.ToInt32(rd["eid"]);
                        revDetailDef.evtName = (string)rd["evtname"];
                        // pname may be NULL in the table; the field then keeps its default.
                        if (DBNull.Value != rd["pname"])
                        {
                            revDetailDef.pname = (string)rd["pname"];
                        }
                       

                        addRevDetail((int)rd["eid"], revDetailDef);
                        // This runs after the detail is stored. For a second row with the same
                        // eid, addEvt returns -1 and the first evtname stays.
                        addEvt((int)rd["eid"], (string)rd["evtname"]);

                        break;
                    case 2:
                        //cal def
                        RevDef revDef = new RevDef();
                        revDef.cal = (string)rd["cal"];
                        revDef.eid = (int)rd["eid"];
                        // As with type 1 rows, the text param becomes the numeric index used by
                        // getRevByIndex.
                        revDef.revIndex = int.Parse((string)rd["param"]);
                        revDef.name = (string)rd["cname"];
                        revDef.valtype = (string)rd["valtype"];
                        revDef.evtName = (string)rd["evtname"];

                        addRev(revDef);
                        break;
                   
                    case 3:
                        //一条orev
                        setOrev((string)rd["cal"]);
                        break;
                    case 4:
                        // Only the exact text "usingROI" sets usingROI; any other param value on a
                        // type 4 row sets usingCPA.
                        if (((string)rd["param"]) == "usingROI")
                        {
                            usingROI = true;
                        }
                        else
                        {
                            usingCPA = true;
                        }

                        break;
                }
            }


        }

        //根据cid获取所有的事件 每个事件的所有属性
        public static RevConfig getRevConfig(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = null;
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            RevConfig tempRevConfig = new RevConfig();
            try
            {
                // The connection is created inside try so the finally block can close whatever was
                // opened if a later step throws.
                sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
                String sql = string.Format("select * from AGUsers.RevConfig where cid={0}", cid);
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                // A cid with no rows yields null rather than an empty configuration, so callers
                // must check for null.
                if (!rd.HasRows)
                {
                    rd.Close();
                    return null;
                }
                tempRevConfig.initFromDataReader(rd);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // finally also runs on the early null return above, so the reader and connection
                // are closed on every path.
                if (rd != null)
                    rd.Close();
                if (sconn != null)
                    sconn.Close();
            }
                return tempRevConfig;
          }

        /**
        * return event item config
        * get Event Item where cal !='int' and cal !='double''
         * revItem.cal='count'or 'sum' or 'max' or 'min'or avg or 'distinct' or revItem.cal='valueSum' and eventname('evt_p')
        */
        //基本信息中的revitemlist数据 
        public List<RevItem> getRevItemConfig(int cid)
        {
            //revItemList.eventname = rev.eventname revItemList.evtParam得到来源 
            List<RevItem> revItemList = new List<RevItem>();
            // Any exception inside, including database errors from getRevItemEvtAndParmtr, makes
            // the method return null instead of a partial list.
            try
            {
                // The lookbehind matches the digits directly after "evt_p", so only formulas that
                // name an event parameter, such as sum(evt_p3.value), take this branch.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<=evt_p)[0-9]+");
                string parm = string.Empty;
                // An empty revList gives an empty list, not null.
                if (revList != null && revList.Count > 0)
                {
                    foreach (RevDef rDef in revList)
                    {
                        // The valueSum test ignores case, but the regex and IndexOf below are
                        // case-sensitive, so the formula must spell evt_p in lower case to be
                        // resolved. For cal "valueSum(evt_p3.value)" with eid 5, parm becomes "3"
                        // and the type 1 row with eid 5 and param '3' supplies evtName and
                        // parmName.
                        if (rDef.cal.ToLower().Contains("valuesum"))
                        {
                            if (reg.IsMatch(rDef.cal))
                            {
                                int index = rDef.cal.IndexOf("evt_p");
                                if (index != -1)
                                {
                                    // All digits after "evt_p" are taken as the parameter
                                    // index, so "evt_p3" yields "3" and "evt_p10" yields "10".
                                    parm = reg.Match(rDef.cal).Value;
                                    //sum(evt_p10.value)
                                    RevItem tempRevDef = getRevItemEvtAndParmtr(cid, rDef.eid, parm); ;

                                    // A null result means no type 1 row has that eid and param,
                                    // and this rev is left out of the returned list.
                                    if (tempRevDef != null)
                                    {
                                        // The rev's own name, formula and index override or
                                        // complete the fields filled from the database row.
                                        tempRevDef.revItemName = rDef.name;
                                        tempRevDef.cal = rDef.cal;   //带valueSum的cal
                                        tempRevDef.parm = parm;
                                        tempRevDef.revItemParm = rDef.revIndex.ToString();

                                        revItemList.Add(tempRevDef);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Formulas without valueSum are copied straight from the RevDef with
                            // no database lookup; parm and parmName stay unset.
                            RevItem revDef = new RevItem();
                            revDef.eid = rDef.eid;
                            revDef.revItemName = rDef.name;
                            revDef.revItemParm = rDef.revIndex.ToString();
                            revDef.evtName = rDef.evtName;
                            revDef.cal = rDef.cal;
                            revItemList.Add(revDef);
                        }


                    }
                }
            }
            catch (Exception)
            {
                revItemList = null;

            }

            return revItemList;
        }

        public void getALLEventName()
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            MySql.Data.MySqlClient.MySqlDataReader rd=null;

            // There is no cid filter, so this reads event names across every cid in the table.
            String sql = "select distinct eid,evtname from AGUsers.RevConfig group by eid";
            try{
               rd= MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql,null);

               while (rd.Read())
               {
                   int tempEid = System.Convert.ToInt32(rd["eid"]);
                   string tempEvtName = (string)rd["evtname"];
                   // When two eids share a name, only the first one read is kept.
                   if (!evtNameMapEid.ContainsKey(tempEvtName))
                   {
                       evtNameMapEid.Add(tempEvtName, tempEid);
                   }
               }
            }
            catch (Exception e)
            {
                string msg = "方法 getALLEventName 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
        }
        //获取cnamemapparam中的最大值
        private int getMaxParamValue()
        {
            // -100 is returned when no param parses as an integer. For params "2", "x" and "5",
            // "x" is skipped and the result is 5.
            int maxValue = -100;
            foreach (string key in cnameMapParam.Keys)
            {
                string param = cnameMapParam[key];
                int result = -100;
                int temp = -100;
                // Non-numeric params are skipped instead of failing the scan.
                if (int.TryParse(param, out result))
                {
                    temp = result;
                    if (maxValue < temp)
                    {
                        maxValue = temp;
                    }
                }

            }
            return maxValue;
        }
        //获取当前eid的最大值
        private int getMaxEid()
        {
            // Reads only the eids already loaded into evtMap; an empty map gives -100.
            int maxValue = -100;
            foreach (int key in evtMap.Keys)
            {
                int temp = key;
                if (maxValue < temp)
                {
                    maxValue = temp;
                }

            }
            return maxValue;
        }


        //离线更新Event
        public void UpdateEvent(int cid, List<RevDef> updateRevDefList)
        {

            for (int i = 0; i < updateRevDefList.Count; i++)
            {
                // When updateEvent reports 0, no type 1 row matched this eid and param, so the
                // definition is inserted instead.
                int result = updateEvent(cid, updateRevDefList[i]);
                if (result == 0)
                {
                    addEvent(cid, updateRevDefList[i]);
                }
            }
        }

        //同时添加多个事件属性
        public void AddEvent(int cid, List<RevDef> revDefList)
        {
            Utility.log.Info("agcomms");
            // A null list is ignored.
            if (revDefList != null)
            {
                int maxEid = 0;
                bool is_first = true;
                foreach (RevDef revDef in revDefList)
                {
                    // Entries carrying this eid get a new eid. The maximum is read once per call,
                    // so all such entries in one list share the same new eid.
                    if (revDef.eid == 222222)
                    {
                        if (is_first)
                        {
                            //当一个文档中有多个新增的时候  eid从最大开始  赋值给？中的eid
                            maxEid = getMaxEid();
                            is_first = false;
                            // New eids start at 200 or above. With loaded eids {3, 250}, maxEid is
                            // 250 and the new eid is 251. With {3, 40}, 41 is below 200, so maxEid
                            // becomes 199 and the eid is 200. An empty evtMap also gives 200.
                            if (maxEid + 1 < 200)
                            {
                                maxEid = 199;
                            }
                        }
                        revDef.eid = maxEid + 1;
                    }
                    Utility.log.Info("AddEvent revIndex:" + revDef.revIndex);
                    addEvent(cid, revDef);
                }
            }
        }


        //添加修改重复
        public bool checkEventParmExist(RevDef revDef)
        {
            bool result = false;
            // Only the eid is checked against the loaded evtMap; the name and revIndex of the
            // definition play no part.
            if (evtMap.ContainsKey(revDef.eid))//判断eid是否存在
            {
                result = true;
            }
            return result;

        }

        /***********************
         * 因这里要去重 存在修改操作 所以相应的位置要改变
         */
        public void AddEventByUpdate(int cid, List<RevDef> revDefList)
        {
            // 因这里要去重 存在修改操作 所以相应的位置要改变

            if (revDefList != null)
            {
                // Iterating a copy made by ToArray lets entries be removed from revDefList inside
                // the loop without invalidating the enumerator.
                foreach (RevDef revDef in revDefList.ToArray())
                {
                    RevDef rd = revDef;
                    // This call reloads cnameMapParam for the eid of each entry. After the loop,
                    // the map therefore holds only the parameters of the last entry's eid.
                    getAllParmterByEid(cid, rd.eid);
                    // An entry is dropped when its name already exists as a cname among that eid's
                    // type 1 rows, so only new parameter names reach the insert below.
                    if (cnameMapParam.ContainsKey(rd.name))
                    {
                        revDefList.Remove(rd);
                    }
                }

                // When every entry was a duplicate, nothing is inserted.
                if (revDefList.Count > 0)
                {
                    int index = 0;
                    // Surviving new parameters are numbered on from the largest numeric param
                    // of their own eid. With an existing maximum of 3 and two new parameters,
                    // they get indexes 4 and 5. If no numeric param exists, they start at 1.
                    Dictionary<int, int> maxByEid = new Dictionary<int, int>();
                    foreach (RevDef revDef in revDefList)
                    {
                        RevDef rd = revDef;
                        // Each eid's maximum is fetched from the database once and then advanced
                        // in memory, so two new entries for one eid get consecutive indexes.
                        if (!maxByEid.ContainsKey(rd.eid))
                        {
                            getAllParmterByEid(cid, rd.eid);
                            int maxValue = getMaxParamValue();
                            maxByEid[rd.eid] = maxValue < 0 ? 0 : maxValue;
                        }
                        index = maxByEid[rd.eid] + 1;
                        maxByEid[rd.eid] = index;
                        rd.revIndex = index;
                        addEvent(cid, rd);
                    }
                }
            }
        }
        //根据eid 获取该事件下的所有的参数
        private void getAllParmterByEid(int cid, int eid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            string sql = string.Format("select * from AGUsers.RevConfig where cid={0} and eid={1} and type=1 ", cid, eid);
            try
            {
                // The map is cleared first so that it reflects exactly one eid after each call.
                cnameMapParam.Clear();
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                while (rd.Read())
                {
                    string param = (string)rd["param"];
                    string cname = (string)rd["cname"];
                    // When one cname appears on several rows, the first param read is kept.
                    if (!cnameMapParam.ContainsKey(cname))
                    {
                        cnameMapParam.Add(cname, param);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "方法 getAllParmterByEid 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
        }
        //添加离线Event
        public void addEvent(int cid, RevDef revDef)
        {
            Utility.log.Info("addEvent start1..........");
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            Utility.log.Info("addEvent start2..........");
            string keyWord = string.Empty;
            // These eid and revIndex pairs get fixed pnames; every other pair, including eid 101
            // with revIndex 2, gets a generated pname from CreatePname.
            if (revDef.eid == 101)
            {
                if (revDef.revIndex == 1)
                {
                    keyWord = "_atsusr";
                }
            }
            else if (revDef.eid == 102)
            {
                if (revDef.revIndex == 1)
                {
                    keyWord = "_atssum";
                }
                else if (revDef.revIndex == 2)
                {

                    keyWord = "_atsnum";
                }

            }
            else if (revDef.eid == 104)
            {
                if (revDef.revIndex == 1)
                {
                    keyWord = "_atsbas";
                }
            }




            Utility.log.Info("addEvent start 33332222 CreatePname.......");
            if (string.IsNullOrEmpty(keyWord))
            {
                // CreatePname queries the table again, so the generated pname differs from every
                // pname already stored for this cid.
                keyWord = CreatePname(cid);

            }
            Utility.log.Info("addEvent start 3333 .......");

            // The row is written as type 1 with valtype "string", and param is quoted because the
            // column holds text.
            String sql = @"INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,pname)values({0},{1},{2},{3},'{4}',{5},'{6}',{7})";
            sql = string.Format(sql, cid, revDef.eid, Utility.SqlFormat(revDef.evtName), 1, revDef.revIndex, Utility.SqlFormat(revDef.name), "string", Utility.SqlFormat(keyWord));
            Utility.log.Info("addEvent start 3333 sql ......." + sql);
            try
            {

                Utility.log.Info("addEvent start3 revIndex.........." + revDef.revIndex);
                int result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql);
                Utility.log.Info("addEvent start4  count.........." + result);
                Utility.log.Info("addEvent start5  name.........." + revDef.name);

            }
            catch (Exception e)
            {
                string msg = "方法 addEvent 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }

        }
        /******************
         * 获取_atsbas  _atsnum 等名称
         */
        public string CreatePname(int cid)
        {
            List<string> allPname = getAllPname(cid);
            Utility.log.Info("getAllPname  ending.......");
            bool isContinue = false;
            string pname = string.Empty;
            //首先把系统坚持entryname放到集合中
            allPname.Add("_atsusr");
            allPname.Add("_atssum");
            allPname.Add("_atsnum");
            allPname.Add("_atsbas");
            // Draws again until the candidate matches no name in the list. A pass that hits an
            // existing name is logged and repeated.
            do
            {
                Utility.log.Info("createPname  start.......");
                pname = createPname();
                isContinue = false;
                for (int i = 0; i < allPname.Count; i++)
                {
                    if (allPname[i] == pname)
                    {
                        Utility.log.Info("isContinue = true.allPname[i]=" + allPname[i]);
                        isContinue = true;
                        break;
                    }
                }

            } while (isContinue);

            Utility.log.Info("createPname  ending.......");
            return pname;
        }

        /********************
         * 根据随机数来生成pname
         * */
        public string createPname()
        {
            string pname = string.Empty;
            string tempresutl = GenerateRandomCharacter(3);

            // The result is empty only when no letters were generated, and then an empty pname is
            // returned.
            if (!string.IsNullOrEmpty(tempresutl))
            {
                pname = "_ats" + tempresutl;
            }

            return pname;
        }

        /***************
         * 补充之前的参数是从1开始  根据最大值来增加的时候
         * 只能增加 GenerateRandomChar根据指定数字的字母
        */
        public string GenerateRandomCharacter(int Length)
        {
            string[] AllChar = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
            int AllCharIndex = AllChar.Length - 1;
            string resultStr = string.Empty;
            // Seeding from the hash of a new Guid gives each call its own seed, so quick
            // successive calls do not repeat the same sequence.
            Random ra = new Random(Guid.NewGuid().GetHashCode());
            for (int i = 0; i < Length; i++)
            {
                // Each position is drawn on its own from the letter array, so a 3-letter result
                // such as "kdq" is appended to "_ats" by createPname.
                int index = ra.Next(0, AllCharIndex);
                resultStr = resultStr + AllChar[index];
            }
            return resultStr;
        }
        /*
         * 获取cid之下的所有的pname
         * */
        public List<string> getAllPname(int cid)
        {
            Utility.log.Info("getAllPname.......");
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            String sql = string.Format("select distinct pname from AGUsers.RevConfig where cid={0} and type=1 ", cid);
            List<string> allPname = new List<string>();
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql);
                while (rd.Read())
                {
                    // Rows with a NULL pname are skipped, so the list holds only stored names.
                    if (rd["pname"]!=DBNull.Value)
                    {
                        string pname = (string)rd["pname"]; 
                        allPname.Add(pname);
                    }

                }
            }
            catch (Exception e)
            {
                string msg = "方法 getAllPname 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }

            return allPname;
        }


        //离线Event  因这里为离线Event  所有cid 和 sn 也要均传递  不能用默认值
        public void DeleteEvent(int cid, List<RevDef> deleteRevDefList)
        {
            // A null or empty list does nothing.
            if (deleteRevDefList != null && deleteRevDefList.Count > 0)
            {
                foreach (RevDef value in deleteRevDefList)
                {
                    deleteEvent(cid, value);
                }
            }
        }

        public void deleteEvent(int cid, RevDef revDef)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            // Only the type 1 row whose param text equals revIndex is removed; rows of other types
            // for the same eid stay.
            String sql = string.Format("delete from AGUsers.RevConfig where cid={0} and eid={1} and type=1 and param='{2}'", cid, revDef.eid, revDef.revIndex);
            try
            {
                int count = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql);
            }
            catch (Exception e)
            {
                string msg = "方法 deleteEvent 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }

        }

        public int updateEvent(int cid, RevDef updateRevDef)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            // Renames the event and parameter of the one type 1 row with this eid and param.
            String sql = @"UPDATE AGUsers.RevConfig set evtname={0},cname={1} where cid={2} and eid={3} and type=1 and param='{4}'";
            sql = string.Format(sql, Utility.SqlFormat(updateRevDef.evtName), Utility.SqlFormat(updateRevDef.name), cid, updateRevDef.eid, updateRevDef.revIndex);

            int result = -1;
            try
            {


                // The row count from ExecuteNonQuery is returned; UpdateEvent treats 0 as a
                // missing row and inserts one.
                result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql);

            }
            catch (Exception e)
            {
                string msg = "方法 updateEvent 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }
            return result;
        }
        public int UpdataEventPname(int cid, RevDetailDef updateRevDef)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            // The row is located by paramIndex, the detail counterpart of revIndex, and only pname
            // changes.
            String sql = @"UPDATE AGUsers.RevConfig set pname={0} where cid={1} and eid={2} and type=1 and param='{3}'";
            sql = string.Format(sql, Utility.SqlFormat(updateRevDef.pname), cid, updateRevDef.eid, updateRevDef.paramIndex);

            int result = -1;
            try
            {


                result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql);

            }
            catch (Exception e)
            {
                string msg = "方法 UpdataEventPname 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }
            return result;
        }


        //根据事件名和参数名获取参数
        private void getRevDef(RevDef initRevDef)
        {
            if (initRevDef == null) return;
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            // Unlike the other lookups, this one filters on the instance field cid instead of a
            // method parameter.
            String sql = string.Format("select * from AGUsers.RevConfig where cid={0} and evtname={1} and type=1 and cname={2}", cid, Utility.SqlFormat(initRevDef.evtName), Utility.SqlFormat(initRevDef.name));

            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                // Only the first matching row is used; with no match, the RevDef keeps its eid and
                // revIndex unchanged.
                if (rd.Read())
                {
                    initRevDef.eid = System.Convert.ToInt32(rd["eid"]);
                    initRevDef.revIndex = System.Convert.ToInt32(rd["param"]);

                }

            }
            catch (Exception e)
            {
                string msg = "方法 getRevDef 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
        }


        //根据事件名和参数获取参数
        private RevItem getRevItemEvtAndParmtr(int cid, int eid, string param)
        {
            RevItem revItem = null;
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            // param is passed as a bound parameter, so the text from the regex is compared to the
            // param column as is.
            String sql = string.Format("select * from AGUsers.RevConfig where cid={0} and eid={1} and type=1 and param=@param", cid, eid);
            MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@param", param) };

            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, parms);
                // Returns null when no row matches; callers such as getRevItemConfig use that to
                // drop the item.
                if (rd.Read())
                {
                    revItem = new RevItem();
                    revItem.eid = System.Convert.ToInt32(rd["eid"]);
                    revItem.evtName = (string)rd["evtname"];
                    revItem.parmName = (string)rd["cname"];

                }
            }
            catch (Exception e)
            {
                string msg = "方法 getRevItemEvtAndParmtr 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return revItem;
        }



        public void AddRevItem(int cid, RevItem revItem)
        {
            // The new item's param is one above the largest type 2 param for the cid. With no type
            // 2 rows, getMaxRevItem returns "0", so the first item gets "1"; with a maximum of 7
            // the next is "8".
            string maxParam = getMaxRevItem(cid);
            if (!string.IsNullOrEmpty(maxParam))
            {
                if (revItem != null)
                {
                    revItem.revItemParm = (System.Convert.ToInt32(maxParam) + 1).ToString();
                    addRevItem(cid, revItem);
                }
            }
        }
        public void addRevItem(int cid, RevItem addRevItem)
        {
            string valtype = string.Empty;
            // Only the exact text "count" gives valtype int; any other cal, including "Count", is
            // stored as double.
            if (addRevItem.cal == "count")  //增加的Revitem里面的cal
            {
                valtype = "int";
            }
            else
            {
                valtype = "double";
            }

            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
            // Stored as a type 2 row, with param taken from revItemParm as a bound value.
            String sql = @"INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,cal)values({0},{1},{2},{3},@param,{4},'{5}',{6})";
            sql = string.Format(sql, cid, addRevItem.eid, Utility.SqlFormat(addRevItem.evtName), 2, Utility.SqlFormat(addRevItem.revItemName), valtype, Utility.SqlFormat(addRevItem.cal));
            MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@param", addRevItem.revItemParm) };
            try
            {

                int result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql, parms);

            }
            catch (Exception e)
            {
                string msg = "方法 AddRevItem 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }
        }

        public void UpdateRevItem(int cid, RevItem revItem, RevItem initRevItem)
        {
            if (revItem != null)
            {
                string valtype = string.Empty;
                if (revItem.cal == "count")
                {
                    valtype = "int";
                }
                else
                {
                    valtype = "double";
                }

                //根据cid获取Revitem  类型为2需要事件名 parm字段 进行一次update
                MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
                // The row is found by the old eid and old cal from initRevItem together with the
                // new item's revItemParm, so revItemParm must already hold the param of the row
                // being changed.
                String sql = @"UPDATE AGUsers.RevConfig set eid={0}, evtname={1},cname={2},valtype='{3}',cal=@cal where cid={4} and eid={5} and type=2 and param=@param and cal=@initCal";
                sql = string.Format(sql, revItem.eid, Utility.SqlFormat(revItem.evtName), Utility.SqlFormat(revItem.revItemName), valtype, cid, initRevItem.eid);
                MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] {
                    new MySql.Data.MySqlClient.MySqlParameter("@cal", revItem.cal),
                    new MySql.Data.MySqlClient.MySqlParameter("@param", revItem.revItemParm),
                    new MySql.Data.MySqlClient.MySqlParameter("@initCal", initRevItem.cal)
                };
                try
                {
                    int result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql, parms);

                }
                catch (Exception e)
                {
                    string msg = "方法 UpdateRevItem 异常：" + sql;
                    Utility.log.Error(msg, e);
                    throw e;
                }
                finally
                {
                    sconn.Close();
                }
            }

        }

        private string getMaxRevItem(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");

            // param is text, so it is cast to a signed integer to get a numeric maximum instead of
            // a string one.
            String sql = string.Format("select MAX(cast(param as SIGNED)) from AGUsers.RevConfig  where cid={0} and type=2", cid);
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            string maxRevItemParam = string.Empty;
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                if (rd.Read())
                {
                    maxRevItemParam = rd[0].ToString();
                    // MAX over no rows returns NULL, whose ToString() is an empty string; that
                    // case becomes "0".
                    if (string.IsNullOrEmpty(maxRevItemParam))
                    {
                        maxRevItemParam = "0";
                    }

                }
            }
            catch (Exception e)
            {
                string msg = "方法 getMaxRevItem 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return maxRevItemParam;
        }
        //传进List<string>parm 返回List<string>parmName;
        public List<string> GetParmNameByParm(int cid, List<string> parmData)
        {
            List<string> parmName = new List<string>();
            if (parmData != null && parmData.Count > 0)
            {
                for (int i = 0; i < parmData.Count; i++)
                {
                    string revItemName = getParmNameByParm(cid, parmData[i]);
                    // Params with no matching type 2 row are skipped, so the result can be shorter
                    // than the input and is not aligned with it by index.
                    if (!string.IsNullOrEmpty(revItemName))
                    {
                        parmName.Add(revItemName);
                    }
                }



            }

            return parmName;
        }
        public string getParmNameByParm(int cid, string oneParm)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");

            String sql = string.Format("select cname from AGUsers.RevConfig  where cid={0} and type=2 and param=@param", cid);
            MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@param", oneParm) };
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            string parmName = string.Empty;
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, parms);
                // Only the first matching row is read; with none, an empty string is returned.
                if (rd.Read())
                {
                    parmName = rd[0].ToString();
                }
            }
            catch (Exception e)
            {
                string msg = "方法 getParmNameByParm 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return parmName;
        }






        public void UpdataDefaultOrev(int cid)
        {
            // A count above 0 updates the existing type 3 rows, and 0 inserts one. -1 is left only
            // when the count query returns no row, and then nothing is written.
            int result = isHavingDefaultOrev(cid);
            if (result > 0) //修改
            {
                updateOrev(cid);
            }
            else if (result == 0)  //增加
            {
                addDefaultOrev(cid);
            }
        }
        public int isHavingDefaultOrev(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");

            String sql = string.Format("select count(*) from AGUsers.RevConfig  where cid={0} and type=3 ", cid);
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            int result = -1;
            try
            {
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                if (rd.Read())
                {
                    // The count is read as text and converted, whatever numeric type the driver
                    // returns.
                    result = System.Convert.ToInt32(rd[0].ToString());
                }

            }
            catch (Exception e)
            {
                string msg = "方法 isHavingDefaultOrev 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return result;
        }
        public void addDefaultOrev(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");

            String sql = @"INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cal) values ({0},{1},'{2}',{3},'{4}',@orev)";
            // The type 3 row is written with eid 0, evtname "0" and param "orev", and its cal
            // takes the current orev field, so setOrev or a load must come first.
            sql = string.Format(sql, cid, 0, "0", 3, "orev");
            MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@orev", orev) };
            try
            {

                int result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql, parms);

            }
            catch (Exception e)
            {
                string msg = "方法 addDefaultOrev 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }

        }
        public void updateOrev(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");

            // Updates every type 3 row of the cid with the current orev field.
            String sql = string.Format("UPDATE AGUsers.RevConfig set cal=@orev where cid={0} and type=3 ", cid);
            MySql.Data.MySqlClient.MySqlParameter[] parms = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@orev", orev) };
            try
            {
                int result = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(sconn, System.Data.CommandType.Text, sql, parms);

            }
            catch (Exception e)
            {
                string msg = "方法 updateOrev 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                sconn.Close();
            }

        }


        //配置参数
        public static Settings getConfigEntries(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = null;
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            Settings emSet = new Settings(); 
    		try
		    {
                 sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
                 String sql = string.Format("select * from AGUsers.Registry where cid={0}", cid);
                 rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);

				// Settings reads all of the cid's Registry rows from the reader itself.
				emSet.FillTagValFromDataReader(rd);  //给emSet中的字段赋值
                 rd.Close();
			}
			catch(Exception e)
			{
                string msg = "方法 getConfigEntries 异常";
                Utility.log.Error(msg, e);
                throw e;
			}
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return emSet;
			
	    }


        //从注册表中获取CLICK_MODEL信息
        public static string getCLICK_MODE(int cid)
        {
            MySql.Data.MySqlClient.MySqlConnection sconn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection(MySQLPackage.ReadFlag.READ_PRIVILEGED_CONTROL, "aguser");
           
           
            // Reads the single AG_CLICK_MODE entry under parm AGTRACKING for the cid.
            String sql = string.Format("select val from AGUsers.Registry where cid={0} and tag='AG_CLICK_MODE' and parm='AGTRACKING'", cid);


            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            string result = string.Empty;
            try
            {
                
                rd = MySQLPackage.MySqlHelperBase.ExcuteReader(sconn, System.Data.CommandType.Text, sql, null);
                if (rd.Read())
                {
                    // A missing row and a NULL val both give an empty string, so callers see no
                    // difference between the two.
                    if (rd["val"] != DBNull.Value)
                    {
                        result = (string)rd["val"];
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    result = string.Empty;
                }
                            
            }
            catch (Exception e)
            {
                string msg = "方法 getCLICK_MODE 异常：" + sql;
                Utility.log.Error(msg, e);
                throw e;
            }
            finally
            {
                rd.Close();
                sconn.Close();
            }
            return result;
        }
    }
}
