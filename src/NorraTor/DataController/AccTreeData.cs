/*
 * Keeps a process-wide static cache of account trees, keyed by media ID and then account name, and
 * fronts one shared AGAccDBCommand for the local account database. initAccData builds the cache
 * from the current user's account list and can preload the first account's plans and units. Write
 * methods go to the database first, then mirror the change into the cache through AddPlan,
 * AddUnit, AddKeyWord and AddCreative, which create default-valued parent stubs as needed. The Del
 * and Clear methods remove or empty cached branches. Most read methods return DataTables, often
 * with a Media column added.
 */
using System;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Entity;
using System.IO;
using NorraTor.DataController.AccData;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Function;
using System.Data;
using System.Windows.Forms;

namespace NorraTor.DataController
{
    public class AccTreeData
    {
        /// <summary>
        /// Built once, when the type is first used, from the user's data path; it ends with a
        /// backslash. GetDownLoadFileNames lists this folder and GetDownDateTime strips it from
        /// names.
        /// </summary>
        private static string filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local\\";
        /// <summary>
        /// Media ID to account name to that account's tree of plan, unit, keyword and creative
        /// maps. It stays null until the AccountTreeData getter or ResetAccData runs initAccData.
        /// </summary>
        private static Dictionary<int, Dictionary<string, IAccountTreeData>> accountTreeData = null;
        /// <summary>
        /// Scratch slot that holds each tree while initAccData creates it; no other method reads
        /// it.
        /// </summary>
        private static IAccountTreeData iAccTreeData = null;
        /// <summary>
        /// Set to true by initAccData when none of the current accounts exists in the local
        /// database, including when the account list is empty; that skips the first-account
        /// preload.
        /// </summary>
        private static bool isNotNullValue = false;
        /// <summary>
        /// The single database command object shared by every method; createDBCommand creates it on
        /// first need and ResetAccData drops it.
        /// </summary>
        private static AGAccDBCommand accDBCommand = null;
        /// <summary>
        /// Media ID to account names that initAccData found in the database, with each value equal
        /// to its key. Many write and delete methods use it as their "does this account exist"
        /// guard.
        /// </summary>
        private static Dictionary<int, Dictionary<string, string>> accNameDic = null;

        /// <summary>
        /// Starts at 1; while it is 1, initAccData leaves paused accounts out of the tree.
        /// </summary>
        private static int productID = 1;

        /// <summary>
        /// Every member is static, so the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private AccTreeData()
        { }

        public static Dictionary<int, Dictionary<string, IAccountTreeData>> AccountTreeData
        {
            get
            {
                // Lazy build on first read. Because initAccData also resets accNameDic, the first
                // read of this property replaces any name dictionary that was set earlier.
                if (accountTreeData == null)
                {
                    initAccData();
                }
                return accountTreeData;
            }
            set
            {
                // Replaces the tree without touching accNameDic, so the two can fall out of step;
                // the getter will not rebuild a non-null value.
                accountTreeData = value;
            }
        }

        public static void Clear()
        {
            // Empties the outer dictionary but keeps it non-null, so a later AccountTreeData read
            // returns the empty map instead of rebuilding it; accNameDic is left as it is.
            accountTreeData.Clear();
        }

        public static void ResetAccData()
        {
            // Dropping both dictionaries and the command first means the following initAccData
            // starts from nothing and reads the database through a freshly created AGAccDBCommand.
            accNameDic = null;
            accountTreeData = null;
            isNotNullValue = false;
            accDBCommand = null;
            // initAccData calls createDBCommand again, but here accDBCommand is already null, so
            // this creates the new command before any lookup runs.
            createDBCommand();
            //读取已经下载过的账户数据加载到内存
            initAccData();
            //将data的计划数据同步到DataView里面。
            DelDataToDic();
        }

        /// <summary>
        /// Readable and writable by callers; initAccData sets it only to true and never clears it,
        /// so a false value depends on ResetAccData or a caller.
        /// </summary>
        public static bool IsNotNullValue
        {
            get
            {
                return isNotNullValue;
            }
            set
            {
                isNotNullValue = value;
            }
        }

        /// <summary>
        /// Read-only view of the batch data folder path built when the type is initialised.
        /// </summary>
        public static string FilePath
        {
            get
            {
                return filepath;
            }
        }
        /// <summary>
        /// 账户名字典(key:accName)
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> AccNameDic
        {
            get
            {
                return accNameDic;
            }
            set
            {
                accNameDic = value;
            }
        }

        #region 同步到Dictionary方法
        /// <summary>
        /// 添加账户到账户名字典
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accName"></param>
        public static void AddAccNameToDic(int mediaId, string accName)
        {
            // Goes through the property, which does no lazy build, so accNameDic must already
            // exist, as it does after initAccData.
            if (!AccNameDic.ContainsKey(mediaId))
            {
                AccNameDic.Add(mediaId, new Dictionary<string, string>());
            }

            if (!AccNameDic[mediaId].ContainsKey(accName))
            {
                // Adding the same name twice is ignored; the value simply repeats the key.
                AccNameDic[mediaId].Add(accName, accName);
            }
        }

        /// <summary>
        /// 添加账户到账户资料字典
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accName"></param>
        /// <param name="iAccTreeData"></param>
        public static void AddAccTreeToDic(int mediaId, string accName, IAccountTreeData iAccTreeData)
        {
            // Reading AccountTreeData here runs initAccData on first use, so the tree is built
            // before the insert.
            if (!AccountTreeData.ContainsKey(mediaId))//先判断mediaId是否已存在
            {
                AccountTreeData.Add(mediaId, new Dictionary<string, IAccountTreeData>());
            }

            if (!AccountTreeData[mediaId].ContainsKey(accName))//再判断账户名是否已存在
            {
                // If the account is already present the existing tree object stays and the
                // argument is dropped.
                AccountTreeData[mediaId].Add(accName, iAccTreeData);
            }
        }
        #endregion

        /// <summary>
        /// 账户资料查看中使用的ProductID(平台版未赋值)
        /// </summary>
        public static int ProductID
        {
            // Write-only; initAccData reads it, so it has to be set before the tree is first built
            // or rebuilt to change which accounts are included.
            set { productID = value; }
        }

        private static void initAccData()
        {
            // Both dictionaries are replaced here, so any entries added before this call are lost.
            accNameDic = new Dictionary<int, Dictionary<string, string>>();//初始化账户名字典
            accountTreeData = new Dictionary<int, Dictionary<string, IAccountTreeData>>();//账户名和账户资料字典初始化
            accountTreeData.Clear();
            // AccnameIsExistInDB on the shared command is called in the loop below, so the command
            // must exist first.
            createDBCommand();
            int accCount = 0;
            // Counts accounts missing from the database and records the present ones in accNameDic
            // under their SE value.
            foreach (ZallaBexInfo a in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (!accDBCommand.AccnameIsExistInDB(a.SE, a.Accname))//账户不存在
                {
                    accCount++;
                }
                else
                {
                    AddAccNameToDic(a.SE, a.Accname);//填充账户名字典
                }
            }

            // With three accounts and none in the database, accCount is 3 and equals Count, so
            // isNotNullValue becomes true; with one found, accCount is 2 and the flag keeps its
            // prior value.
            if (accCount == UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count)
            {
                isNotNullValue = true;
            }

            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo != null)
            {
                //创建IAccountData
                List<ZallaBexInfo> accountList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                for (int i = 0; i < accountList.Count; i++)
                {
                    //判断是否自营帐户（all in one）
                    if (accountList[i].IsPaused && productID == 1)
                    {
                        continue;
                    }

                    // Accounts of MediaType.网易 on the wangYiPromoteType.网盟 channel, and below
                    // MediaType.淘宝 on tanPromoteType.商品推广, never get a tree entry.
                    if (accountList[i].MediaId == (int)MediaType.网易 && accountList[i].ChannelId == (int)wangYiPromoteType.网盟)
                    {
                        continue;
                    }

                    if (accountList[i].MediaId == (int)MediaType.淘宝 && accountList[i].ChannelId == (int)tanPromoteType.商品推广)
                    {
                        continue;
                    }

                    // The factory picks the tree type from the SE value; a null result means no
                    // tree for this account, and every later cache call for it is skipped by the
                    // write guards.
                    iAccTreeData = AccDataFactory.GetInstance().CreateAccountTreeData(accountList[i].SE);//创建账户资料改造版
                    if (iAccTreeData == null)
                    {
                        continue;
                    }
                    // The tree records its own account name and SE, which then serve as the two
                    // dictionary keys.
                    iAccTreeData.AccName = accountList[i].Accname;
                    iAccTreeData.SE = accountList[i].SE;

                    //填充字典
                    if (!accountTreeData.ContainsKey(iAccTreeData.SE))
                    {
                        accountTreeData.Add(iAccTreeData.SE, new Dictionary<string, IAccountTreeData>());
                    }

                    // If two accounts share the same SE and name, only the first one's tree is
                    // kept.
                    if (!accountTreeData[iAccTreeData.SE].ContainsKey(iAccTreeData.AccName))
                    {
                        accountTreeData[iAccTreeData.SE].Add(iAccTreeData.AccName, iAccTreeData);
                    }
                }

            }

            /*　
             * 下面的代码是如果本地没有数据库的话，第一个账户就自动加载数据，修改主要是防止，第一个账户在
             * 本地没有数据库的情况下加载数据时，造成的空指针的问题．
             * */
            if (!isNotNullValue)
            {
                // Index 0 is safe here: the flag is false only if accCount differs from Count,
                // which requires at least one account.
                ZallaBexInfo temp = UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0];
                // The first account may have been filtered out above or may have no tree, in which
                // case nothing is preloaded.
                if (accountTreeData.ContainsKey(temp.SE) && accountTreeData[temp.SE].ContainsKey(temp.Accname))
                {
                    // Plans load before units so AddUnit finds real plans with their stored
                    // budgets instead of creating default stubs.
                    DBToPlanDataByAccount(temp.SE, temp.Accname);
                    DBToUnitDataByAccount(temp.SE, temp.Accname);
                }
                // Only makes sure accDBCommand exists; see CloseDB.
                CloseDB();
            }
        }

        /// <summary>
        /// 获取全部账户名账户下载的所有名称
        /// </summary>
        /// <returns></returns>
        public static string[] GetDownLoadFileNames()
        {
            // Collects the full paths of report files in filepath that belong to any unpaused
            // current account.
            var lstReportFile = new List<string>();
            // Directory.GetFiles returns full paths and throws if the folder does not exist.
            var lstFileName = Directory.GetFiles(filepath);
            List<ZallaBexInfo> curAccInfo = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo != null)
            {
                for (var i = 0; i < curAccInfo.Count; i++)
                {
                    // Paused accounts are skipped here whatever productID is, unlike in
                    // initAccData.
                    if (curAccInfo[i].IsPaused)
                        continue;

                    foreach (var fileName in lstFileName)
                    {
                        // Whether a file belongs to an account is decided by
                        // Common.Function.IsCurAccNameReportFile on the file name, folder and
                        // account name.
                        if (Common.Function.IsCurAccNameReportFile(fileName, filepath, curAccInfo[i].Accname))
                        {
                            // A file matched by several accounts is listed once; the check is a
                            // linear scan of the result list.
                            if (!lstReportFile.Contains(fileName))
                            {
                                lstReportFile.Add(fileName);
                            }
                        }
                    }
                }
            }

            // Callers get null, not an empty array, when nothing matches, so they must test for
            // null.
            if (lstReportFile.Count == 0)
                return null;
            else
                return lstReportFile.ToArray();
        }

        /// <summary>
        /// 根据下载文件名得到下载数据的时间
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public static DateTime GetDownDateTime(string fileName)
        {
            // Stays DateTime.MinValue whenever the parse below fails, because TryParse writes that
            // value on failure.
            DateTime result = DateTime.MinValue;
            // Drops the directory and extension, leaving only the bare name.
            fileName = Path.GetFileNameWithoutExtension(fileName);
            if (fileName.StartsWith(filepath))
            {
                fileName = fileName.Substring(filepath.Length, fileName.Length - filepath.Length);
            }
            // Only the text after the last underscore is used as the timestamp, so a name without
            // any underscore uses the whole name.
            string[] splitStr = fileName.Split('_');
            // An 8-character yyyyMMdd segment gets six zeros appended and becomes midnight,
            // yyyyMMdd000000; shorter segments are padded too but then fall short of 14
            // characters.
            if (splitStr[splitStr.Length - 1].Length <= 8)   //百度数据库
            {
                splitStr[splitStr.Length - 1] = splitStr[splitStr.Length - 1] + "000000";
            }
            // Slices the segment at 4, 2, 2, 2, 2, 2 characters into "yyyy-MM-dd HH:mm:ss". A
            // segment shorter than 14 characters after padding makes Substring throw instead of
            // failing the parse.
            DateTime.TryParse(splitStr[splitStr.Length - 1].Substring(0, 4) + "-"
                + splitStr[splitStr.Length - 1].Substring(4, 2) + "-"
                + splitStr[splitStr.Length - 1].Substring(6, 2) + " "
                + splitStr[splitStr.Length - 1].Substring(8, 2) + ":"
                + splitStr[splitStr.Length - 1].Substring(10, 2) + ":"
                + splitStr[splitStr.Length - 1].Substring(12, 2), out result);
            // Returns the parsed time, or MinValue if the text did not parse.
            return result;
        }

        #region 曾经的数据库操作方法
        private static void createDBCommand()
        {
            // Creates the shared command once; every other use reuses the same instance until
            // ResetAccData sets it back to null.
            if (accDBCommand == null)
            {
                accDBCommand = new AGAccDBCommand();
            }
        }
        #endregion
        /// <summary>
        /// 从数据库中读取数据显示（SEID、AccName均有效）
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void InitDataFromDB(int mediaId, string curAccname, int level)//表格
        {
            // Returns silently for an account that was not in the database when the cache was
            // built.
            if (!(accNameDic.ContainsKey(mediaId) && accNameDic[mediaId].ContainsKey(curAccname)))
                return; //判断账户不存在返回
            createDBCommand();

            // Loading is delegated entirely to the command; no cache map in this class is changed
            // here.
            accDBCommand.InitDataFromDB(mediaId, curAccname, level);
        }

        /// <summary>
        /// 删除脏数据与良好数据的映射关系
        /// </summary>
        public static void DelDataToDic()
        {
            // Called by ResetAccData after the rebuild; the command does all the work.
            createDBCommand();
            accDBCommand.delDataToDic();
        }


        #region   更新数据
        /// <summary>
        /// 增、改 计划
        /// </summary>
        /// <param name="planList"></param>
        public static void AddPlanToDB(List<OperateInfo> planList)
        {
            // An empty list returns before touching the database; a null list throws on Count.
            if (!(planList.Count > 0))
                return;
            createDBCommand();
            // The database is written before the cache, so an exception here leaves the cache
            // unchanged.
            accDBCommand.AddPlanToDB(planList);
            // The foreach casts each OperateInfo to PlanInfo, so every element must be a PlanInfo
            // or the loop throws.
            foreach (PlanInfo planInfo in planList)
            {
                if (!(accNameDic.ContainsKey(planInfo.MediaID) && accNameDic[planInfo.MediaID].ContainsKey(planInfo.AccName))
                    || !(accountTreeData.ContainsKey(planInfo.MediaID) && accountTreeData[planInfo.MediaID].ContainsKey(planInfo.AccName)))
                    continue; //判断账户不存在返回
                // AddPlan needs accountTreeData to have this media and account. An account can be
                // in accNameDic but missing from the tree (paused, excluded channel, no factory
                // result), and it is then skipped like an unknown one.
                AddPlan(planInfo);     //同步到Dictionary
            }
        }

        /// <summary>
        /// 增、改 单元
        /// </summary>
        /// <param name="unitList"></param>
        public static void AddUnitToDB(List<OperateInfo> unitList)
        {
            // Same flow as AddPlanToDB: skip on empty list, write to the database, then mirror the
            // change into the cache.
            if (!(unitList.Count > 0))
                return;
            createDBCommand();
            // The second argument is passed through to the command unchanged.
            accDBCommand.AddUnitToDB(unitList, 1);
            // Every element must be a UnitInfo because of the cast in the foreach.
            foreach (UnitInfo unitInfo in unitList)
            {
                if (!(accNameDic.ContainsKey(unitInfo.MediaID) && accNameDic[unitInfo.MediaID].ContainsKey(unitInfo.AccName))
                    || !(accountTreeData.ContainsKey(unitInfo.MediaID) && accountTreeData[unitInfo.MediaID].ContainsKey(unitInfo.AccName)))
                    continue; //判断账户不存在返回
                // A new unit is copied into the cache; for a cached one only Pause changes, and a
                // missing plan gets a default stub.
                AddUnit(unitInfo);     //同步到Dictionary
            }
        }

        /// <summary>
        /// 增、改 关键词
        /// </summary>
        /// <param name="keywordList"></param>
        public static void AddKeywordToDB(List<OperateInfo> keywordList)
        {
            // Only the plan and unit levels of the cache are touched below; keywords themselves go
            // to the database only.
            if (!(keywordList.Count > 0))
                return;

            createDBCommand();

            accDBCommand.AddKeywordToDB(keywordList, 1);
            // Every element must be a KeyWordInfo because of the foreach cast.
            foreach (KeyWordInfo keywordInfo in keywordList)
            {
                if (!(accNameDic.ContainsKey(keywordInfo.MediaID) && accNameDic[keywordInfo.MediaID].ContainsKey(keywordInfo.AccName))
                    || !(accountTreeData.ContainsKey(keywordInfo.MediaID) && accountTreeData[keywordInfo.MediaID].ContainsKey(keywordInfo.AccName)))
                    continue; //判断账户不存在返回

                #region 补充 计划、单元缺少数据(可删除)

                // The stub plan and unit, with default budget, price and pause, are cached only when
                // the plan or unit is not cached yet, so a cached one keeps its values.
                PlanInfo planInfo = new PlanInfo();
                // The stub takes its identity and name from the keyword's PID and PlanName.
                planInfo.MediaID = keywordInfo.MediaID;
                planInfo.AccName = keywordInfo.AccName;
                planInfo.ID = keywordInfo.PID;
                planInfo.Name = keywordInfo.PlanName;
                planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                if (!accountTreeData[planInfo.MediaID][planInfo.AccName].PlanMap.ContainsKey(planInfo.ID))
                    AddPlan(planInfo);     //同步到Dictionary

                UnitInfo uInfo = new UnitInfo();
                uInfo.AccName = keywordInfo.AccName;
                uInfo.MediaID = keywordInfo.MediaID;
                uInfo.PID = keywordInfo.PID;
                uInfo.PlanName = keywordInfo.PlanName;
                uInfo.ID = keywordInfo.UID;
                uInfo.Name = keywordInfo.UnitName;
                uInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(planInfo.MediaID).ToString();
                uInfo.Pause = DefaultSettings.GetDefaultPause(uInfo.MediaID).ToString();
                // Units are keyed by plan ID, underscore, unit ID; plan "12" with unit "34" gives
                // "12_34".
                if (!accountTreeData[uInfo.MediaID][uInfo.AccName].UnitMap.ContainsKey(uInfo.PID + "_" + uInfo.ID))
                    AddUnit(uInfo);     //同步到Dictionary

                #endregion
            }
        }

        /// <summary>
        /// 增、改 创意
        /// </summary>
        /// <param name="creativeList"></param>
        public static void AddCreativeToDB(List<OperateInfo> creativeList)
        {
            // Same as AddKeywordToDB but for creatives: the database write, then default plan and
            // unit stubs only where they are missing.
            if (!(creativeList.Count > 0))
                return;
            createDBCommand();

            accDBCommand.AddCreativeToDB(creativeList, 1);
            // Every element must be a CreativeInfo because of the foreach cast.
            foreach (CreativeInfo creativeInfo in creativeList)
            {
                if (!(accNameDic.ContainsKey(creativeInfo.MediaID) && accNameDic[creativeInfo.MediaID].ContainsKey(creativeInfo.AccName))
                    || !(accountTreeData.ContainsKey(creativeInfo.MediaID) && accountTreeData[creativeInfo.MediaID].ContainsKey(creativeInfo.AccName)))
                    continue; //判断账户不存在返回

                #region 补充 计划、单元缺少数据(可删除)

                PlanInfo planInfo = new PlanInfo();
                planInfo.AccName = creativeInfo.AccName;
                planInfo.MediaID = creativeInfo.MediaID;
                planInfo.ID = creativeInfo.PID;
                planInfo.Name = creativeInfo.PlanName;
                // As in the keyword path, only a plan or unit not cached yet gets the defaults.
                planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                if (!accountTreeData[planInfo.MediaID][planInfo.AccName].PlanMap.ContainsKey(planInfo.ID))
                    AddPlan(planInfo);     //同步到Dictionary

                UnitInfo uInfo = new UnitInfo();
                uInfo.AccName = creativeInfo.AccName;
                uInfo.MediaID = creativeInfo.MediaID;
                uInfo.PID = creativeInfo.PID;
                uInfo.PlanName = creativeInfo.PlanName;
                uInfo.ID = creativeInfo.UID;
                uInfo.Name = creativeInfo.UnitName;
                uInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(uInfo.MediaID).ToString();
                uInfo.Pause = DefaultSettings.GetDefaultPause(uInfo.MediaID).ToString();
                // The creative itself is not put into CreativeMap here, only its missing parents.
                if (!accountTreeData[uInfo.MediaID][uInfo.AccName].UnitMap.ContainsKey(uInfo.PID + "_" + uInfo.ID))
                    AddUnit(uInfo);     //同步到Dictionary

                #endregion
            }
        }

        /// <summary>
        /// 标记下载 计划状态
        /// </summary>
        /// <param name="planList"></param>
        public static void UpdatePlanNWToDB(List<OperateInfo> planList)
        {
            // Writes only to the database; the cache is not updated.
            if (!(planList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdatePlanNWToDB(planList);
        }

        /// <summary>
        /// 标记下载 单元状态
        /// </summary>
        /// <param name="unitList"></param>
        public static void UpdateUnitNWToDB(List<OperateInfo> unitList)
        {
            // Writes only to the database; the cache is not updated.
            if (!(unitList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdateUnitNWToDB(unitList);
        }

        /// <summary>
        /// 计划-为标记修改数据修改
        /// </summary>
        /// <param name="planList"></param>
        public static void UpdatePlanToDB(List<OperateInfo> planList)
        {
            // Empty lists return early; otherwise the database write comes first, then the cache
            // sync.
            if (!(planList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdatePlanToDB(planList);
            foreach (PlanInfo planInfo in planList)
            {
                if (!(accNameDic.ContainsKey(planInfo.MediaID) && accNameDic[planInfo.MediaID].ContainsKey(planInfo.AccName))
                    || !(accountTreeData.ContainsKey(planInfo.MediaID) && accountTreeData[planInfo.MediaID].ContainsKey(planInfo.AccName)))
                    continue; //判断账户不存在返回
                // For a plan already cached, AddPlan changes only Budget and Pause, so a new name
                // is not mirrored.
                AddPlan(planInfo);     //同步到Dictionary
            }
        }

        /// <summary>
        /// 单元-为标记修改数据修改
        /// </summary>
        /// <param name="unitList"></param>
        public static void UpdateUnitToDB(List<OperateInfo> unitList)
        {
            // Empty lists return early; otherwise the database write comes first, then the cache
            // sync.
            if (!(unitList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdateUnitToDB(unitList);
            foreach (UnitInfo unitInfo in unitList)
            {
                if (!(accNameDic.ContainsKey(unitInfo.MediaID) && accNameDic[unitInfo.MediaID].ContainsKey(unitInfo.AccName))
                    || !(accountTreeData.ContainsKey(unitInfo.MediaID) && accountTreeData[unitInfo.MediaID].ContainsKey(unitInfo.AccName)))
                    continue; //判断账户不存在返回
                // For a unit already cached, AddUnit changes only Pause; MaxPrice and Name stay as
                // cached.
                AddUnit(unitInfo);     //同步到Dictionary
            }
        }

        /// <summary>
        /// 关键词-为标记修改数据修改
        /// </summary>
        /// <param name="keywordList"></param>
        public static void UpdateKeywordToDB(List<OperateInfo> keywordList)
        {
            // Like AddKeywordToDB: after the database update only missing plan and unit stubs are
            // added to the cache.
            if (!(keywordList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdateKeywordToDB(keywordList);
            foreach (KeyWordInfo keywordInfo in keywordList)
            {
                if (!(accNameDic.ContainsKey(keywordInfo.MediaID) && accNameDic[keywordInfo.MediaID].ContainsKey(keywordInfo.AccName))
                    || !(accountTreeData.ContainsKey(keywordInfo.MediaID) && accountTreeData[keywordInfo.MediaID].ContainsKey(keywordInfo.AccName)))
                    continue; //判断账户不存在返回

                #region 补充 计划、单元缺少数据(可删除)

                PlanInfo planInfo = new PlanInfo();
                planInfo.MediaID = keywordInfo.MediaID;
                planInfo.AccName = keywordInfo.AccName;
                planInfo.ID = keywordInfo.PID;
                planInfo.Name = keywordInfo.PlanName;
                planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                if (!accountTreeData[planInfo.MediaID][planInfo.AccName].PlanMap.ContainsKey(planInfo.ID))
                    AddPlan(planInfo);     //同步到Dictionary

                UnitInfo uInfo = new UnitInfo();
                uInfo.AccName = keywordInfo.AccName;
                uInfo.MediaID = keywordInfo.MediaID;
                uInfo.PID = keywordInfo.PID;
                uInfo.PlanName = keywordInfo.PlanName;
                uInfo.ID = keywordInfo.UID;
                uInfo.Name = keywordInfo.UnitName;
                uInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(uInfo.MediaID).ToString();
                uInfo.Pause = DefaultSettings.GetDefaultPause(uInfo.MediaID).ToString();
                if (!accountTreeData[uInfo.MediaID][uInfo.AccName].UnitMap.ContainsKey(uInfo.PID + "_" + uInfo.ID))
                    AddUnit(uInfo);     //同步到Dictionary

                #endregion
            }
        }
        /// <summary>
        /// 同步关键词价格和状态信息至数据库
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accname"></param>
        /// <param name="src2"></param>
        /// <param name="src3"></param>
        /// <param name="price"></param>
        /// <param name="status"></param>
        public static void UpdateKeywordPriceStatusToDB(int mediaId, string accname, long src2, long src3, double price, string status)
        {
            // Blank account names and IDs of zero or below are ignored; there is no accNameDic
            // check and the cache is not touched.
            if (string.IsNullOrEmpty(accname) || src2 <= 0 || src3 <= 0)
                return;
            createDBCommand();
            accDBCommand.UpdateKeywordPriceStatusToDB(mediaId, accname, src2, src3, price, status);
        }

        /// <summary>
        /// 创意-为标记修改数据修改
        /// </summary>
        /// <param name="creativeList"></param>
        public static void UpdateCreativeToDB(List<OperateInfo> creativeList)
        {
            // Writes only to the database; the cache is not updated.
            if (!(creativeList.Count > 0))
                return;
            createDBCommand();
            accDBCommand.UpdateCreativeToDB(creativeList);
        }
        #endregion

        #region 从数据库中读写数据 删除数据

        /// <summary>
        /// 计划—删除计划
        /// </summary>
        /// <param name="planID"></param>
        public static void DeletePlanToDB(int mediaId, string curAccname, string planID)
        {
            // Returns for accounts not found in the database at load, before any delete runs.
            if (!(accNameDic.ContainsKey(mediaId) && accNameDic[mediaId].ContainsKey(curAccname)))
                return; //判断账户不存在返回
            createDBCommand();

            accDBCommand.DeletePlanToDB(mediaId, curAccname, planID);
            // Removes the plan from the cache and cascades to its units, keywords and creatives
            // through DelPlan.
            DelPlan(mediaId, curAccname, planID);       //同步到Dictionary
        }

        /// <summary>
        /// 单元—删除单元
        /// </summary>
        /// <param name="unitID"></param>
        public static void DeleteUnitToDB(int mediaId, string curAccname, string planID, string unitID)
        {
            if (!(accNameDic.ContainsKey(mediaId) && accNameDic[mediaId].ContainsKey(curAccname)))
                return; //判断账户不存在返回
            createDBCommand();

            accDBCommand.DeleteUnitToDB(mediaId, curAccname, planID, unitID);
            // Removes the unit and, through its lists, its keywords and creatives from the cache.
            DelUnit(mediaId, curAccname, planID, unitID);       //同步到Dictionary
        }

        /// <summary>
        /// 关键词-删除关键词
        /// </summary>
        /// <param name="keyWordID"></param>
        public static void DeleteKeywordToDB(int mediaId, string curAccname, string planID, string unitID, string keyWordID)
        {
            if (!(accNameDic.ContainsKey(mediaId) && accNameDic[mediaId].ContainsKey(curAccname)))
                return; //判断账户不存在返回
            createDBCommand();

            // Deletes only in the database; the cached keyword stays in KeywordMap.
            accDBCommand.DeleteKeywordToDB(mediaId, curAccname, planID, unitID, keyWordID);
        }

        /// <summary>
        /// 创意-删除创意
        /// </summary>
        /// <param name="creativeID"></param>
        public static void DeleteCreativeToDB(int mediaId, string curAccname, string planID, string unitID, string creativeID)
        {
            if (!(accNameDic.ContainsKey(mediaId) && accNameDic[mediaId].ContainsKey(curAccname)))
                return; //判断账户不存在返回
            createDBCommand();

            // Deletes only in the database; the cached creative stays in CreativeMap.
            accDBCommand.DeleteCreativeToDB(mediaId, curAccname, planID, unitID, creativeID);
        }

        /// <summary>
        /// 找到计划pause 状态
        /// </summary>
        /// <param name="pID"></param>
        /// <returns></returns>
        public static string GetPlanPause(int mediaId, string curAccname, string pID)
        {
            // No account guard here; the value comes straight from the database, not the cache.
            createDBCommand();

            return accDBCommand.GetPlanPause(mediaId, curAccname, pID);
        }

        /// <summary>
        /// 找到单元pause 状态
        /// </summary>
        /// <param name="uID"></param>
        /// <returns></returns>
        public static string GetUnitPause(int mediaId, string curAccname, string pID, string uID)
        {
            // No account guard here; the value comes straight from the database, not the cache.
            createDBCommand();

            return accDBCommand.GetUnitPause(mediaId, curAccname, pID, uID);
        }
        #endregion

        #region 从数据库中得出账户资料(拼装SEID)
        /// <summary>
        /// 账户下全部计划数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static DataTable DBToPlanByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // The command's table gets a Media column filled with mediaId before it is returned.
            DataTable dt = accDBCommand.DBToPlanDataByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        public static DataTable DBToAccountInfo(int mediaId, string curAccname)
        {
            createDBCommand();
            // Returned as the command gives it, without the Media column.
            return accDBCommand.DBToAccountInfo(mediaId, curAccname);
        }

        /// <summary>
        /// 账户下全部单元数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static DataTable DBToUnitByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Same pattern as the plan reader, with a Media column added.
            DataTable dt = accDBCommand.DBToUnitDataByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 计划下全部单元数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public static DataTable DBToUnitByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Restricted to one plan; the Media column is added as for the account-wide readers.
            DataTable dt = accDBCommand.DBToUnitByPlan(mediaId, curAccname, planID);
            return AddMediaColumn(dt, mediaId);
        }

        public static DataTable DBToPlanIDAndName(int mediaId, string curAccname)
        {
            createDBCommand();
            // Same query that GetPlanIDAndNameByAccName turns into a dictionary, here returned as
            // a table with Media.
            DataTable dt = accDBCommand.GetPlanIDAndNameByAccName(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 账户下全部单元ID+Name
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static DataTable DBToUnitIDAndNameByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // ID and name columns only, plus the Media column.
            DataTable dt = accDBCommand.DBToUnitIDAndNameByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 计划下全部单元ID+Name
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public static DataTable DBToUnitIDAndNameByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Same query that DBToUnitIDAndNameByPlanID turns into a dictionary.
            DataTable dt = accDBCommand.DBToUnitIDAndNameByPlan(mediaId, curAccname, planID);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 账户下全部关键词数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static DataTable DBToKeywordByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Whole-account keyword rows with the Media column added.
            DataTable dt = accDBCommand.DBToKeywordDataByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        public static DataTable DBToKeywordNameByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Keyword names for the account, with the Media column added.
            DataTable dt = accDBCommand.DBToKeywordNameByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 计划下全部关键词数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public static DataTable DBToKeywordByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Keywords of one plan with the Media column added.
            DataTable dt = accDBCommand.DBToKeywordDataByPlan(mediaId, curAccname, planID);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 单元下全部关键词数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="unitID"></param>
        public static DataTable DBToKeywordByUnit(int mediaId, string curAccname, string planID, string unitID, bool isChecked)
        {
            createDBCommand();
            // The isChecked flag is handed to the command unchanged.
            DataTable dt = accDBCommand.DBToKeywordByUnit(mediaId, curAccname, planID, unitID, isChecked);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 账户下全部创意数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static DataTable DBToCreativeByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Whole-account creative rows with the Media column added.
            DataTable dt = accDBCommand.DBToCreativeDataByAccount(mediaId, curAccname);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 计划下全部创意数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public static DataTable DBToCreativeByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Creatives of one plan with the Media column added.
            DataTable dt = accDBCommand.DBToCreativeDataByPlan(mediaId, curAccname, planID);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 单元下全部创意数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="unitID"></param>
        public static DataTable DBToCreativeByUnit(int mediaId, string curAccname, string planID, string unitID)
        {
            createDBCommand();
            // Creatives of one unit with the Media column added.
            DataTable dt = accDBCommand.DBToCreativeByUnit(mediaId, curAccname, planID, unitID);
            return AddMediaColumn(dt, mediaId);
        }

        public static DataTable DBToCurrentCreativeData(int mediaId, string curAccname, string creativeID)
        {
            createDBCommand();
            // Rows for a single creative ID, with the Media column added.
            DataTable dt = accDBCommand.DBToCurrentCreativeData(mediaId, curAccname, creativeID);
            return AddMediaColumn(dt, mediaId);
        }

        #region   根据账户名获取数据绑定
        /// <summary>
        /// 根据账户名获取计划ID与计划名
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static Dictionary<long, string> GetPlanIDAndNameByAccName(int mediaId, string curAccname)
        {
            // Always returns a dictionary, empty when the command returns null or no rows.
            Dictionary<long, string> returnDic = new Dictionary<long, string>();
            createDBCommand();
            DataTable dt = accDBCommand.GetPlanIDAndNameByAccName(mediaId, curAccname);
            if (dt != null)
            {
                // Declared outside the loop. TryParse still sets planId to 0 on failure, so a bad
                // row never inherits the previous row's ID.
                long planId = 0;
                string planName = "";
                foreach (DataRow row in dt.Rows)
                {
                    // src1 holds the plan ID and des1 its name; an ID that does not parse becomes
                    // 0.
                    long.TryParse(row["src1"].ToString(), out planId);
                    planName = row["des1"].ToString();
                    // The first row wins for a repeated ID, so only one row whose ID failed to
                    // parse is kept under key 0.
                    if (!returnDic.ContainsKey(planId))
                    {
                        returnDic.Add(planId, planName);
                    }
                }
            }
            return returnDic;
        }

        /// <summary>
        /// 根据计划ID获取单元ID与单元名
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public static Dictionary<long, string> DBToUnitIDAndNameByPlanID(int mediaId, string curAccname, string planID)
        {
            // Always returns a dictionary, empty when the command returns null or no rows.
            Dictionary<long, string> returnDic = new Dictionary<long, string>();
            createDBCommand();
            DataTable dt = accDBCommand.DBToUnitIDAndNameByPlan(mediaId, curAccname, planID);
            if (dt != null)
            {
                long unitId = 0;
                string unitName = "";
                foreach (DataRow row in dt.Rows)
                {
                    // src2 holds the unit ID and des2 its name; unparsable IDs collapse to key 0,
                    // first row kept.
                    long.TryParse(row["src2"].ToString(), out unitId);
                    unitName = row["des2"].ToString();
                    if (!returnDic.ContainsKey(unitId))
                    {
                        returnDic.Add(unitId, unitName);
                    }
                }
            }
            return returnDic;
        }
        #endregion
        #endregion

        #region 通过SEID，账户名称，得到具体的账户资料(软件内部使用)
        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DBToPlanDataByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Rows are turned into PlanInfo objects and merged into the cache through AddPlan.
            DataTable dt = accDBCommand.DBToPlanDataByAccount(mediaId, curAccname);
            // A null or empty table leaves the cache unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                PlanInfo planInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    planInfo = new PlanInfo();
                    planInfo.AccName = curAccname;
                    planInfo.MediaID = mediaId;

                    planInfo.ID = row["src1"].ToString();
                    planInfo.Name = row["des1"].ToString();
                    planInfo.Budget = row["budget"].ToString();
                    // pause is reset for every row; any value other than 1, including text that
                    // does not parse, ends up as "false".
                    int.TryParse(row["pause"].ToString(), out pause);
                    planInfo.Pause = pause == 1 ? "true" : "false";
                    // AddPlan indexes accountTreeData by mediaId and name, so the account must
                    // already have a tree or this throws.
                    AddPlan(planInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DBToUnitDataByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Reads each unit row into a UnitInfo and merges it into the cache through AddUnit.
            DataTable dt = accDBCommand.DBToUnitDataByAccount(mediaId, curAccname);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                UnitInfo unitInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    unitInfo = new UnitInfo();
                    unitInfo.AccName = curAccname;
                    unitInfo.MediaID = mediaId;

                    // src1 is the parent plan ID and src2 the unit's own ID, together forming the
                    // "PID_ID" cache key.
                    unitInfo.PID = row["src1"].ToString();
                    unitInfo.ID = row["src2"].ToString();
                    unitInfo.Name = row["des2"].ToString();
                    unitInfo.MaxPrice = row["maxPrice"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    unitInfo.Pause = pause == 1 ? "true" : "false";
                    // A unit whose plan is not cached gets a default-valued plan stub from
                    // AddUnit.
                    AddUnit(unitInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DBToKeywordDataByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Reads every keyword of the account and merges each one into the cache through
            // AddKeyWord.
            DataTable dt = accDBCommand.DBToKeywordDataByAccount(mediaId, curAccname);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                KeyWordInfo keyWordInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    keyWordInfo = new KeyWordInfo();
                    keyWordInfo.AccName = curAccname;
                    keyWordInfo.MediaID = mediaId;

                    // src1, src2 and src3 are plan, unit and keyword IDs; des3 is the keyword
                    // text.
                    keyWordInfo.PID = row["src1"].ToString();
                    keyWordInfo.UID = row["src2"].ToString();
                    keyWordInfo.ID = row["src3"].ToString();
                    keyWordInfo.Name = row["des3"].ToString();
                    keyWordInfo.MatchType = row["matchType"].ToString();
                    keyWordInfo.Price = row["price"].ToString();
                    // trackingUrl fills URL and url fills RealURL.
                    keyWordInfo.URL = row["trackingUrl"].ToString();
                    keyWordInfo.RealURL = row["url"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    keyWordInfo.Pause = pause == 1 ? "true" : "false";
                    keyWordInfo.Quality = row["quality"].ToString();
                    keyWordInfo.Status = row["status"].ToString();
                    // Missing plan or unit parents are created with default budget, price and
                    // pause.
                    AddKeyWord(keyWordInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DBToCreativeDataByAccount(int mediaId, string curAccname)
        {
            createDBCommand();
            // Reads every creative of the account and merges each one into the cache through
            // AddCreative.
            DataTable dt = accDBCommand.DBToCreativeDataByAccount(mediaId, curAccname);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                CreativeInfo creativeInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    creativeInfo = new CreativeInfo();
                    creativeInfo.AccName = curAccname;
                    creativeInfo.MediaID = mediaId;

                    creativeInfo.PID = row["src1"].ToString();
                    creativeInfo.UID = row["src2"].ToString();
                    creativeInfo.ID = row["src3"].ToString();
                    creativeInfo.Name = row["des3"].ToString();
                    // des4 and des5 are the two description lines; url is the destination and
                    // displayUrl the shown address.
                    creativeInfo.Description1 = row["des4"].ToString();
                    creativeInfo.Description2 = row["des5"].ToString();
                    creativeInfo.DestinationUrl = row["url"].ToString();
                    creativeInfo.DisplayUrl = row["displayUrl"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    creativeInfo.Pause = pause == 1 ? "true" : "false";
                    creativeInfo.Status = row["status"].ToString();
                    // For an already cached creative, AddCreative overwrites its text, URLs and
                    // Pause from this row.
                    AddCreative(creativeInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        public static void DBToKeywordDataByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Same mapping as the account-wide keyword loader, restricted to one plan by the
            // command.
            DataTable dt = accDBCommand.DBToKeywordDataByPlan(mediaId, curAccname, planID);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                KeyWordInfo keyWordInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    keyWordInfo = new KeyWordInfo();
                    keyWordInfo.AccName = curAccname;
                    keyWordInfo.MediaID = mediaId;

                    keyWordInfo.PID = row["src1"].ToString();
                    keyWordInfo.UID = row["src2"].ToString();
                    keyWordInfo.ID = row["src3"].ToString();
                    keyWordInfo.Name = row["des3"].ToString();
                    keyWordInfo.MatchType = row["matchType"].ToString();
                    keyWordInfo.Price = row["price"].ToString();
                    keyWordInfo.URL = row["trackingUrl"].ToString();
                    keyWordInfo.RealURL = row["url"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    keyWordInfo.Pause = pause == 1 ? "true" : "false";
                    keyWordInfo.Quality = row["quality"].ToString();
                    keyWordInfo.Status = row["status"].ToString();
                    AddKeyWord(keyWordInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        public static void DBToCreativeDataByPlan(int mediaId, string curAccname, string planID)
        {
            createDBCommand();
            // Same mapping as the account-wide creative loader, restricted to one plan.
            DataTable dt = accDBCommand.DBToCreativeDataByPlan(mediaId, curAccname, planID);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                CreativeInfo creativeInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    creativeInfo = new CreativeInfo();
                    creativeInfo.AccName = curAccname;
                    creativeInfo.MediaID = mediaId;

                    creativeInfo.PID = row["src1"].ToString();
                    creativeInfo.UID = row["src2"].ToString();
                    creativeInfo.ID = row["src3"].ToString();
                    creativeInfo.Name = row["des3"].ToString();
                    creativeInfo.Description1 = row["des4"].ToString();
                    creativeInfo.Description2 = row["des5"].ToString();
                    creativeInfo.DestinationUrl = row["url"].ToString();
                    creativeInfo.DisplayUrl = row["displayUrl"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    creativeInfo.Pause = pause == 1 ? "true" : "false";
                    AddCreative(creativeInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="unitID"></param>
        public static void DBToKeywordDataByUnit(int mediaId, string curAccname, string unitID)
        {
            createDBCommand();
            // The unit is identified by unitID alone; the plan ID is read back from each row's
            // src1.
            DataTable dt = accDBCommand.DBToKeywordDataByUnit(mediaId, curAccname, unitID);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                KeyWordInfo keyWordInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    keyWordInfo = new KeyWordInfo();
                    keyWordInfo.AccName = curAccname;
                    keyWordInfo.MediaID = mediaId;

                    keyWordInfo.PID = row["src1"].ToString();
                    keyWordInfo.UID = row["src2"].ToString();
                    keyWordInfo.ID = row["src3"].ToString();
                    keyWordInfo.Name = row["des3"].ToString();
                    keyWordInfo.MatchType = row["matchType"].ToString();
                    keyWordInfo.Price = row["price"].ToString();
                    keyWordInfo.URL = row["trackingUrl"].ToString();
                    keyWordInfo.RealURL = row["url"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    keyWordInfo.Pause = pause == 1 ? "true" : "false";
                    keyWordInfo.Quality = row["quality"].ToString();
                    keyWordInfo.Status = row["status"].ToString();
                    AddKeyWord(keyWordInfo);
                }
            }
        }

        /// <summary>
        /// 添加数据库数据到账户资料中
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="unitID"></param>
        public static void DBToCreativeDataByUnit(int mediaId, string curAccname, string unitID)
        {
            createDBCommand();
            // Same mapping as the account-wide creative loader, restricted to one unit.
            DataTable dt = accDBCommand.DBToCreativeDataByUnit(mediaId, curAccname, unitID);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pause;
                CreativeInfo creativeInfo;
                foreach (DataRow row in dt.Rows)
                {
                    pause = 0;
                    creativeInfo = new CreativeInfo();
                    creativeInfo.AccName = curAccname;
                    creativeInfo.MediaID = mediaId;

                    creativeInfo.PID = row["src1"].ToString();
                    creativeInfo.UID = row["src2"].ToString();
                    creativeInfo.ID = row["src3"].ToString();
                    creativeInfo.Name = row["des3"].ToString();
                    creativeInfo.Description1 = row["des4"].ToString();
                    creativeInfo.Description2 = row["des5"].ToString();
                    creativeInfo.DestinationUrl = row["url"].ToString();
                    creativeInfo.DisplayUrl = row["displayUrl"].ToString();
                    int.TryParse(row["pause"].ToString(), out pause);
                    creativeInfo.Pause = pause == 1 ? "true" : "false";
                    AddCreative(creativeInfo);
                }
            }
        }

        #endregion
        /// <summary>
        /// 判断账户是否存在
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public static bool AccnameIsExistInDB(int mediaId, string curAccname)
        {
            try
            {
                // Does not call createDBCommand first, so it relies on the command already
                // existing.
                return accDBCommand.AccnameIsExistInDB(mediaId, curAccname);
            }
            catch (Exception er)
            {
                // Any exception is logged and reported as false, so callers cannot tell a failed
                // lookup from an absent account.
                CLLog.Error("AccnameIsExistInDB()", er);
                return false;
            }
        }

        #region 同步到Dictionary
        /// <summary>
        /// 宏类同步到Dictionary_添加或更新Plan
        /// </summary>
        /// <param name="plan"></param>
        public static PlanInfo AddPlan(PlanInfo plan)
        {
            // The account tree must exist for plan.MediaID and plan.AccName; a missing tree makes
            // the indexers throw KeyNotFoundException.
            if (plan == null) return null;
            if (!accountTreeData[plan.MediaID][plan.AccName].PlanMap.ContainsKey(plan.ID))
            {
                // The cache keeps its own PlanInfo copy, so later changes to the argument do not
                // reach it.
                PlanInfo info = new PlanInfo();
                info.AccName = plan.AccName;
                info.MediaID = plan.MediaID;
                info.Budget = plan.Budget;
                info.ID = plan.ID;
                info.Name = plan.Name;
                // Pause is normalised: "True", "true" or "暂停" become "true", anything else
                // "false"; a null Pause throws on ToLower.
                if (plan.Pause.ToLower() == "true" || plan.Pause.ToLower() == "暂停")
                {
                    info.Pause = "true";
                }
                else
                {
                    info.Pause = "false";
                }
                accountTreeData[plan.MediaID][plan.AccName].PlanMap.Add(plan.ID, info);
            }
            else
            {
                // For a cached plan only Budget and Pause are updated; Name keeps its cached
                // value.
                accountTreeData[plan.MediaID][plan.AccName].PlanMap[plan.ID].Budget = plan.Budget;
                if (plan.Pause.ToLower() == "true" || plan.Pause.ToLower() == "暂停")
                {
                    accountTreeData[plan.MediaID][plan.AccName].PlanMap[plan.ID].Pause = "true";
                }
                else
                {
                    accountTreeData[plan.MediaID][plan.AccName].PlanMap[plan.ID].Pause = "false";
                }
            }
            // Every cached plan gets a unit-ID list, which AddUnit and ClearUnitCache rely on.
            if (!accountTreeData[plan.MediaID][plan.AccName].PlanUnitMap.ContainsKey(plan.ID))
            {
                accountTreeData[plan.MediaID][plan.AccName].PlanUnitMap.Add(plan.ID, new List<string>());
            }
            // Returns the argument itself, not the cached copy.
            return plan;
        }

        /// <summary>
        /// 宏类同步到Dictionary_添加或更新Unit
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static UnitInfo AddUnit(UnitInfo unit)
        {
            if (unit == null) return null;
            // Unit key is "PID_ID"; plan "7" with unit "9" gives "7_9", and the same unit ID under
            // another plan is a different entry.
            string temID = unit.PID + "_" + unit.ID;
            // A missing plan becomes a stub with the default budget and pause for the media, named
            // from unit.PlanName.
            if (!accountTreeData[unit.MediaID][unit.AccName].PlanMap.ContainsKey(unit.PID))
            {
                PlanInfo plan = new PlanInfo();
                plan.AccName = unit.AccName;
                plan.MediaID = unit.MediaID;
                plan.ID = unit.PID;
                plan.Name = unit.PlanName;
                plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                AddPlan(plan);
            }
            // Adds the unit ID to its plan's list once; the containment check stops duplicates.
            if (accountTreeData[unit.MediaID][unit.AccName].PlanUnitMap.ContainsKey(unit.PID) 
                && !accountTreeData[unit.MediaID][unit.AccName].PlanUnitMap[unit.PID].Contains(unit.ID))
            {
                accountTreeData[unit.MediaID][unit.AccName].PlanUnitMap[unit.PID].Add(unit.ID);
            }

            if (!accountTreeData[unit.MediaID][unit.AccName].UnitMap.ContainsKey(temID))
            {
                // New units are stored as a copy that also keeps the plan name.
                UnitInfo info = new UnitInfo();
                info.AccName = unit.AccName;
                info.MediaID = unit.MediaID;
                info.PID = unit.PID;
                info.ID = unit.ID;
                info.MaxPrice = unit.MaxPrice;
                info.Name = unit.Name;
                if (unit.Pause.ToLower() == "true" || unit.Pause.ToLower() == "暂停")
                {
                    info.Pause = "true";
                }
                else
                {
                    info.Pause = "false";
                }
                info.PlanName = unit.PlanName;
                accountTreeData[unit.MediaID][unit.AccName].UnitMap.Add(temID, info);
            }
            else
            {
                // For a cached unit only Pause changes; MaxPrice and Name stay as first stored.
                if (unit.Pause.ToLower() == "true" || unit.Pause.ToLower() == "暂停")
                {
                    accountTreeData[unit.MediaID][unit.AccName].UnitMap[temID].Pause = "true";
                }
                else
                {
                    accountTreeData[unit.MediaID][unit.AccName].UnitMap[temID].Pause = "false";
                }
            }

            // Every cached unit gets keyword and creative ID lists, which AddKeyWord, AddCreative
            // and DelUnit read.
            if (!accountTreeData[unit.MediaID][unit.AccName].UnitKeywordMap.ContainsKey(temID))
            {
                accountTreeData[unit.MediaID][unit.AccName].UnitKeywordMap.Add(temID, new List<string>());
            }

            if (!accountTreeData[unit.MediaID][unit.AccName].UnitCreativeMap.ContainsKey(temID))
            {
                accountTreeData[unit.MediaID][unit.AccName].UnitCreativeMap.Add(temID, new List<string>());
            }
            return unit;
        }

        /// <summary>
        /// 宏类同步到Dictionary_添加或更新KeyWords
        /// </summary>
        /// <param name="keyword"></param>
        public static KeyWordInfo AddKeyWord(KeyWordInfo keyword)
        {
            if (keyword == null) return null;
            // Keyword key is "PID_UID_ID" and the parent unit key "PID_UID"; plan 1, unit 2,
            // keyword 3 give "1_2_3" and "1_2".
            string temID = keyword.PID + "_" + keyword.UID + "_" + keyword.ID;
            string unitTemID = keyword.PID + "_" + keyword.UID;
            // A missing plan stub is created first, so the later AddUnit call finds its plan in
            // place.
            if (!accountTreeData[keyword.MediaID][keyword.AccName].PlanMap.ContainsKey(keyword.PID))
            {
                PlanInfo plan = new PlanInfo();
                plan.AccName = keyword.AccName;
                plan.MediaID = keyword.MediaID;
                plan.ID = keyword.PID;
                plan.Name = keyword.PlanName;
                plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                AddPlan(plan);
            }
            // A missing unit stub gets the default max price and pause, named from
            // keyword.UnitName.
            if (!accountTreeData[keyword.MediaID][keyword.AccName].UnitMap.ContainsKey(unitTemID))
            {
                UnitInfo info = new UnitInfo();
                info.AccName = keyword.AccName;
                info.MediaID = keyword.MediaID;
                info.PID = keyword.PID;
                info.PlanName = keyword.PlanName;
                info.ID = keyword.UID;
                info.Name = keyword.UnitName;
                info.MaxPrice = DefaultSettings.GetDefaultMaxPrice(info.MediaID).ToString();
                info.Pause = DefaultSettings.GetDefaultPause(info.MediaID).ToString();
                AddUnit(info);
            }
            // The keyword ID, not the full key, goes into the unit's list once; DelUnit rebuilds
            // the full key from it.
            if (accountTreeData[keyword.MediaID][keyword.AccName].UnitKeywordMap.ContainsKey(unitTemID)
                && !accountTreeData[keyword.MediaID][keyword.AccName].UnitKeywordMap[unitTemID].Contains(keyword.ID))
            {
                accountTreeData[keyword.MediaID][keyword.AccName].UnitKeywordMap[unitTemID].Add(keyword.ID);
            }
            if (!accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap.ContainsKey(temID))
            {
                KeyWordInfo info = new KeyWordInfo();
                info.AccName = keyword.AccName;
                info.MediaID = keyword.MediaID;
                info.Bid = keyword.Bid;
                info.CustomInfo = keyword.CustomInfo;
                info.ID = keyword.ID;
                info.MatchType = keyword.MatchType;
                info.Name = keyword.Name;
                if (keyword.Pause.ToLower() == "true" || keyword.Pause.ToLower() == "暂停")
                {
                    info.Pause = "true";
                }
                else
                {
                    info.Pause = "false";
                }
                info.PID = keyword.PID;
                info.PlanName = keyword.PlanName;
                info.Price = keyword.Price;
                info.Quality = keyword.Quality;
                info.RealURL = keyword.RealURL;
                info.Status = keyword.Status;
                info.UID = keyword.UID;
                info.UnitName = keyword.UnitName;
                info.URL = keyword.URL;
                // New keywords are stored as a copy carrying every field of the argument.
                accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap.Add(temID, info);
            }
            else
            {
                // Each non-empty field among MatchType, Price, URL and Pause is applied to the
                // existing keyword; empty fields keep their cached values.
                if (!string.IsNullOrEmpty(keyword.MatchType))
                {
                    accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap[temID].MatchType = keyword.MatchType;
                }
                if (!string.IsNullOrEmpty(keyword.Price))
                {
                    accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap[temID].Price = keyword.Price;
                }
                if (!string.IsNullOrEmpty(keyword.URL))
                {
                    accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap[temID].URL = keyword.URL;
                }
                if (!string.IsNullOrEmpty(keyword.Pause))
                {
                    if (keyword.Pause.ToLower() == "true" || keyword.Pause.ToLower() == "暂停")
                    {
                        accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap[temID].Pause = "true";
                    }
                    else
                    {
                        accountTreeData[keyword.MediaID][keyword.AccName].KeywordMap[temID].Pause = "false";
                    }
                }
            }
            return keyword;
        }

        /// <summary>
        /// 宏类同步到Dictionary_添加或更新Creative
        /// </summary>
        /// <param name="creative"></param>
        public static CreativeInfo AddCreative(CreativeInfo creative)
        {
            if (creative == null) return null;
            // Same key scheme as keywords: "PID_UID_ID" for the creative, "PID_UID" for its unit.
            string temID = creative.PID + "_" + creative.UID + "_" + creative.ID;
            string unitTemID = creative.PID + "_" + creative.UID;
            // Missing plan and unit parents are stubbed with media defaults, as for keywords.
            if (!accountTreeData[creative.MediaID][creative.AccName].PlanMap.ContainsKey(creative.PID))
            {
                PlanInfo plan = new PlanInfo();
                plan.AccName = creative.AccName;
                plan.MediaID = creative.MediaID;
                plan.ID = creative.PID;
                plan.Name = creative.PlanName;
                plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                AddPlan(plan);
            }
            if (!accountTreeData[creative.MediaID][creative.AccName].UnitMap.ContainsKey(unitTemID))
            {
                UnitInfo info = new UnitInfo();
                info.AccName = creative.AccName;
                info.MediaID = creative.MediaID;
                info.PID = creative.PID;
                info.PlanName = creative.PlanName;
                info.ID = creative.UID;
                info.Name = creative.UnitName;
                info.MaxPrice = DefaultSettings.GetDefaultMaxPrice(info.MediaID).ToString();
                info.Pause = DefaultSettings.GetDefaultPause(info.MediaID).ToString();
                AddUnit(info);
            }
            // The creative ID is added to the unit's creative list once.
            if (accountTreeData[creative.MediaID][creative.AccName].UnitCreativeMap.ContainsKey(unitTemID)
                && !accountTreeData[creative.MediaID][creative.AccName].UnitCreativeMap[unitTemID].Contains(creative.ID))
            {
                accountTreeData[creative.MediaID][creative.AccName].UnitCreativeMap[unitTemID].Add(creative.ID);
            }

            if (!accountTreeData[creative.MediaID][creative.AccName].CreativeMap.ContainsKey(temID))
            {
                // New creatives are stored as a copy that includes Status.
                CreativeInfo info = new CreativeInfo();
                info.AccName = creative.AccName;
                info.MediaID = creative.MediaID;
                info.Description1 = creative.Description1;
                info.Description2 = creative.Description2;
                info.DestinationUrl = creative.DestinationUrl;
                info.DisplayUrl = creative.DisplayUrl;
                info.ID = creative.ID;
                info.Name = creative.Name;
                if (creative.Pause.ToLower() == "true" || creative.Pause.ToLower() == "暂停")
                {
                    info.Pause = "true";
                }
                else
                {
                    info.Pause = "false";
                }
                info.PID = creative.PID;
                info.PlanName = creative.PlanName;
                info.UID = creative.UID;
                info.UnitName = creative.UnitName;
                info.Status = creative.Status;
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap.Add(temID, info);
            }
            else
            {
                // Unlike AddKeyWord, these fields are overwritten even when the new value is
                // empty; Status keeps its cached value.
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].Name = creative.Name;
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].Description1 = creative.Description1;
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].Description2 = creative.Description2;
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].DestinationUrl = creative.DestinationUrl;
                accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].DisplayUrl = creative.DisplayUrl;
                if (creative.Pause.ToLower() == "true" || creative.Pause.ToLower() == "暂停")
                {
                    accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].Pause = "true";
                }
                else
                {
                    accountTreeData[creative.MediaID][creative.AccName].CreativeMap[temID].Pause = "false";
                }
            }
            return creative;
        }
        #endregion

        #region 宏类同步到Dictionary-删除Dictionary中的Plan／Unit／KeyWords／Creative

        /// <summary>
        /// 删除Plan下的资料
        /// </summary>
        /// <param name="mediaId">媒体</param>
        /// <param name="curAccname">账户名</param>
        /// <param name="id">计划ID</param>
        public static void DelPlan(int mediaId, string curAccname, string id)
        {
            // Unknown media or account is a no-op; removing a plan ID that is not cached is
            // harmless.
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            accountTreeData[mediaId][curAccname].PlanMap.Remove(id);
            if (accountTreeData[mediaId][curAccname].PlanUnitMap.ContainsKey(id))
            {
                // DelUnit does not change PlanUnitMap, so iterating this list while deleting is
                // allowed.
                foreach (string unitId in accountTreeData[mediaId][curAccname].PlanUnitMap[id])
                {
                    DelUnit(mediaId, curAccname, id, unitId);
                }
                // The plan's unit list is removed only after all its units are gone.
                accountTreeData[mediaId][curAccname].PlanUnitMap.Remove(id);
            }
        }

        /// <summary>
        /// 删除Unit下的资料
        /// </summary>
        /// <param name="mediaId">媒体</param>
        /// <param name="curAccname">账户名</param>
        /// <param name="planID">计划ID</param>
        /// <param name="id">单元ID</param>
        public static void DelUnit(int mediaId, string curAccname, string planID, string id)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Rebuilds the "PID_ID" unit key from the two IDs.
            string temID = planID + "_" + id;
            // The unit ID stays in its plan's PlanUnitMap list; only DelPlan removes that list.
            accountTreeData[mediaId][curAccname].UnitMap.Remove(temID);
            string temID_UI;
            if (accountTreeData[mediaId][curAccname].UnitKeywordMap.ContainsKey(temID))
            {
                // DelKeyword does not change UnitKeywordMap, so the loop can remove each keyword
                // while iterating.
                foreach (string keyword in accountTreeData[mediaId][curAccname].UnitKeywordMap[temID])
                {
                    temID_UI = keyword;
                    DelKeyword(mediaId, curAccname, planID, id, temID_UI);
                }
                accountTreeData[mediaId][curAccname].UnitKeywordMap.Remove(temID);
            }
            // Creatives are cascaded the same way, then the unit's creative list is dropped.
            if (accountTreeData[mediaId][curAccname].UnitCreativeMap.ContainsKey(temID))
            {
                foreach (string creative in accountTreeData[mediaId][curAccname].UnitCreativeMap[temID])
                {
                    temID_UI = creative;
                    DelCreative(mediaId, curAccname, planID, id, temID_UI);
                }
                accountTreeData[mediaId][curAccname].UnitCreativeMap.Remove(temID);
            }
        }

        /// <summary>
        /// 删除Keyword资料
        /// </summary>
        /// <param name="mediaId">媒体</param>
        /// <param name="curAccname">账户名</param>
        /// <param name="planID">计划ID</param>
        /// <param name="unitID">单元ID</param>
        /// <param name="id">关键词ID</param>
        public static void DelKeyword(int mediaId, string curAccname, string planID, string unitID, string id)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Rebuilds the "PID_UID_ID" key; the keyword ID stays in its unit's list.
            string temID = planID + "_" + unitID + "_" + id;
            accountTreeData[mediaId][curAccname].KeywordMap.Remove(temID);
        }

        /// <summary>
        /// 删除Creative资料
        /// </summary>
        /// <param name="mediaId">媒体</param>
        /// <param name="curAccname">账户名</param>
        /// <param name="planID">计划ID</param>
        /// <param name="unitID">单元ID</param>
        /// <param name="id">创意ID</param>
        public static void DelCreative(int mediaId, string curAccname, string planID, string unitID, string id)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Rebuilds the "PID_UID_ID" key; the creative ID stays in its unit's list.
            string temID = planID + "_" + unitID + "_" + id;
            accountTreeData[mediaId][curAccname].CreativeMap.Remove(temID);
        }


        #endregion

        #region 字典数据的刷新与清空

        /// <summary>
        /// 清空Plan数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void ClearPlanCache(int mediaId, string curAccname)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Only the plan level is emptied; units, keywords and creatives stay cached.
            accountTreeData[mediaId][curAccname].PlanMap.Clear();
            accountTreeData[mediaId][curAccname].PlanUnitMap.Clear();
        }

        /// <summary>
        /// 清空Unit数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void ClearUnitCache(int mediaId, string curAccname)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // PlanUnitMap must have an entry for every cached plan or the indexer throws; AddPlan
            // keeps the two maps paired.
            foreach (string planId in accountTreeData[mediaId][curAccname].PlanMap.Keys)
            {
                accountTreeData[mediaId][curAccname].PlanUnitMap[planId].Clear();
            }

            // Unit entries are removed, but the keyword and creative lists below keep their keys
            // and are only emptied.
            accountTreeData[mediaId][curAccname].UnitMap.Clear();
            string key;
            // Clearing list contents does not change the dictionary, so iterating its Keys here is
            // allowed.
            foreach (string unitId in accountTreeData[mediaId][curAccname].UnitKeywordMap.Keys)
            {
                key = unitId;
                accountTreeData[mediaId][curAccname].UnitKeywordMap[key].Clear();
            }
            foreach (string unitId in accountTreeData[mediaId][curAccname].UnitCreativeMap.Keys)
            {
                key = unitId;
                accountTreeData[mediaId][curAccname].UnitCreativeMap[key].Clear();
            }
        }

        /// <summary>
        /// 清空Keyword数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void ClearKeywordCache(int mediaId, string curAccname)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Empties each unit's keyword list but keeps the unit keys, then drops every cached
            // keyword.
            foreach (string unitId in accountTreeData[mediaId][curAccname].UnitKeywordMap.Keys)
            {
                accountTreeData[mediaId][curAccname].UnitKeywordMap[unitId].Clear();
            }

            accountTreeData[mediaId][curAccname].KeywordMap.Clear();
        }

        /// <summary>
        /// 清空Creative数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void ClearCreativeCache(int mediaId, string curAccname)
        {
            if (!accountTreeData.ContainsKey(mediaId) || !accountTreeData[mediaId].ContainsKey(curAccname))
                return;
            // Empties each unit's creative list but keeps the unit keys, then drops every cached
            // creative.
            foreach (string unitId in accountTreeData[mediaId][curAccname].UnitCreativeMap.Keys)
            {
                accountTreeData[mediaId][curAccname].UnitCreativeMap[unitId].Clear();
            }

            accountTreeData[mediaId][curAccname].CreativeMap.Clear();
        }

        #endregion

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public static void CloseDB()
        {
            // Calls only createDBCommand, so afterwards accDBCommand exists and nothing else
            // changes.
            createDBCommand();
        }

        /// <summary>
        /// 删除账户范围内的所有数据（软件内部使用）
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DeleteAccnameAllRowsData(int mediaId, string curAccname)
        {
            createDBCommand();
            // Deletes in the database only; the cached tree for the account is left as it is.
            accDBCommand.DeleteAccnameAllRowsData(mediaId, curAccname);
        }

        /// <summary>
        /// 删除全部数据（非Plan、Unit、Keyword、Creative四表）
        /// 排除 计划Id为planIds的数据、排除 Sublink表的数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planIds"></param>
        public static void DeleteAccnameAllRowsData(int mediaId, string curAccname, string[] planIds, bool isContainsSublinkInfo)
        {
            createDBCommand();
            // planIds and isContainsSublinkInfo are passed through to the command unchanged; the
            // cache is not touched.
            accDBCommand.DeleteAccnameAllRowsData(mediaId, curAccname, planIds, isContainsSublinkInfo);
        }

        /// <summary>
        /// 删除账户范围内的计划和单元数据（软件内部使用）
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public static void DeleteAccnamePlanData(int mediaId, string curAccname)
        {
            createDBCommand();
            // Database-only delete; the cached plans and units remain until cleared or deleted
            // separately.
            accDBCommand.DeleteAccnamePlanData(mediaId, curAccname);
        }

        /// <summary>
        /// 从数据库中读取计划数据根据查询条件
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        public static DataTable DBToPlanDataByCondition(int mediaId, string curAccname, string condition)
        {
            createDBCommand();
            // The condition text goes to the command as given; the table comes back without a
            // Media column.
            return accDBCommand.DBToPlanDataByCondition(mediaId, curAccname, condition);
        }

        /// <summary>
        /// 从数据库中读取单元数据根据查询条件
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        public static DataTable DBToUnitDataByCondition(int mediaId, string curAccname, string condition)
        {
            createDBCommand();
            // Same pass-through as the plan condition query, for units.
            return accDBCommand.DBToUnitDataByCondition(mediaId, curAccname, condition);
        }

        /// <summary>
        /// 从数据库中读取关键词数据根据查询条件
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        public static DataTable DBToKeywordDataByCondition(int mediaId, string curAccname, string condition)
        {
            createDBCommand();
            // Same pass-through as the plan condition query, for keywords.
            return accDBCommand.DBToKeywordDataByCondition(mediaId, curAccname, condition);
        }

        /// <summary>
        /// 根据条件查询记录条数
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static int GetKeywordCountByCondition(int mediaId, string curAccname, string condition)
        {
            createDBCommand();
            // Returns the command's count for the same kind of condition used by
            // DBToKeywordDataByCondition.
            return accDBCommand.GetKeywordCountByCondition(mediaId, curAccname, condition);
        }

        /// <summary>
        /// 查询记录数是否超过上限
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static bool IsOverRecord(int count)
        {
            createDBCommand();
            // The limit check is done entirely by the command.
            return accDBCommand.IsOverRecord(count);
        }

        /// <summary>
        /// 从数据库中读取创意数据根据查询条件
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        public static DataTable DBToCreativeDataByCondition(int mediaId, string curAccname, string condition)
        {
            createDBCommand();
            // Same pass-through as the plan condition query, for creatives.
            return accDBCommand.DBToCreativeDataByCondition(mediaId, curAccname, condition);
        }
        /// <summary>
        /// 账户资料查看搜索功能
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public static DataTable DBToPlanByAccount(int mediaId, string curAccname, string searchKey)
        {
            createDBCommand();
            // Search variant of the plan reader; the Media column is added as in the two-argument
            // overload.
            DataTable dt = accDBCommand.DBToPlanDataByAccount(mediaId, curAccname, searchKey);
            return AddMediaColumn(dt, mediaId);
        }
        public static DataTable DBToUnitByAccount(int mediaId, string curAccname, string searchKey)
        {
            createDBCommand();
            // Search variant of the unit reader, with the Media column added.
            DataTable dt = accDBCommand.DBToUnitDataByAccount(mediaId, curAccname, searchKey);
            return AddMediaColumn(dt, mediaId);
        }

        /// <summary>
        /// 账户资料查看搜索功能
        /// </summary>
        /// <param name="accNameDic"></param>
        /// <param name="id"></param>
        /// <param name="accIndex"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public static DataTable DBToKeywordByAccount(List<Dictionary<int, string>> accNameDic, int id, ref int accIndex, string searchKey)
        {
            createDBCommand();
            // accIndex is passed by ref so the command can update the caller's value; the table
            // spans the listed accounts and gets no Media column.
            DataTable dt = accDBCommand.DBToKeywordDataByAccount(accNameDic, id, ref accIndex, searchKey);
            
            return dt;
        }
        /// <summary>
        /// 账户资料查看搜索功能
        /// </summary>
        /// <param name="accNameDic"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public static int getDBToKeywordDataCnt(Dictionary<int, List<string>> accNameDic, string searchKey)
        {
            createDBCommand();
            // The count for a search over several accounts comes straight from the command.
            return accDBCommand.getDBToKeywordDataCnt(accNameDic, searchKey);
        }
        /// <summary>
        /// 账户资料查看搜索功能
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public static DataTable DBToKeywordByAccount(int mediaId, string curAccname, string searchKey)
        {
            createDBCommand();
            // Search variant of the single-account keyword reader, with the Media column added.
            DataTable dt = accDBCommand.DBToKeywordDataByAccount(mediaId, curAccname, searchKey);
            return AddMediaColumn(dt, mediaId);
        }
        /// <summary>
        /// 通过单元ID查询相关关键词数据
        /// </summary>
        /// <param name="planID"></param>
        /// <param name="unitID"></param>
        /// <returns></returns>
        public static DataTable GetKeywordIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            createDBCommand();
            // Takes numeric IDs and a table-name map instead of media and account name; no Media
            // column is added.
            return accDBCommand.GetKeywordIdByUnitId(accid, planID, unitID, tableNamesDic);
        }
        /// <summary>
        /// 通过单元ID查询相关创意数据
        /// </summary>
        /// <param name="planID"></param>
        /// <param name="unitID"></param>
        /// <returns></returns>
        public static DataTable GetIdeaIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            createDBCommand();
            // Creative counterpart of GetKeywordIdByUnitId, returned without a Media column.
            return accDBCommand.GetIdeaIdByUnitId(accid, planID, unitID, tableNamesDic);
        }

        /// <summary>
        /// Changes the given table in place and returns it; null passes through. A table that
        /// already has a Media column makes Columns.Add throw.
        /// </summary>
        public static DataTable AddMediaColumn(DataTable dt, int mediaId)
        {
            if (dt != null)
            {
                // Type.GetType("System.Int32") resolves to int, so the column holds the media ID
                // as an integer.
                dt.Columns.Add("Media", Type.GetType("System.Int32"));
                foreach (DataRow row in dt.Rows)
                {
                    // Every row gets the same mediaId, letting tables from different media be told
                    // apart after they are merged.
                    row["Media"] = mediaId;
                }
            }
            return dt;
        }
    }
}
