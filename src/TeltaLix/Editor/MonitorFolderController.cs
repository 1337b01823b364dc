/*
 * Pulls monitor folders and their monitored keywords from the CLService for one account, converts
 * them to local entity objects and rewrites that account's stored copy in the agdata database.
 * Each public fetch first deletes every stored row of its kind for accid and then adds the freshly
 * converted items, so the store mirrors the last response. If the service returns no array, the
 * store is left emptied and the method returns null. GetMonitorFolderInfo and GetMonitorInfo are
 * the per-item converters used by the two fetches.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SEAPICommons;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using AGBaseEntity;
using AGBaseDao.agdata;
using NorraTor.RENTETIX;

namespace TeltaLix.Editor
{
    public class MonitorFolderController
    {
        /// <summary>
        /// Both fields are set once in the constructor and never changed; accid scopes every
        /// database delete and add this class makes.
        /// </summary>
        CLService service;
        int accid;

        public MonitorFolderController(CLService service, int accid)
        {
            this.service = service;
            this.accid = accid;
        }

        public List<MonitorFolderInfo> GetAllFolders()
        {
            List<MonitorFolderInfo> ret = new List<MonitorFolderInfo>();
            OperResult opResult = service.GetFolder(null);
            // A null Obj casts to a null array and leads to the null return. An Obj of another
            // array type throws InvalidCastException here, before the stored folders are deleted.
            SEFolder[] temp = (SEFolder[])opResult.Obj;
            BaseAgdata baseagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            baseagdata.DeleteAllMonitorFolder(accid);
            if (temp != null)
            {
                foreach (SEFolder folder in temp)
                {
                     ret.Add(GetMonitorFolderInfo(folder));
                }
                baseagdata.AddMonitorFolder(accid, ret);
            }
            else
            {
                ret = null;
            }

            return ret;
        }

        public Dictionary<long, List<MonitorInfo>> GetAllMonitors()
        {
            List<MonitorInfo> monitorInfoList = new List<MonitorInfo>();
            Dictionary<long, List<MonitorInfo>> dictMonitorInfo = new Dictionary<long, List<MonitorInfo>>();
            OperResult opResult = service.GetMonitorWordByFolderId(null);
            SEFolderMonitor[] temp = (SEFolderMonitor[])opResult.Obj;
            BaseAgdata baseagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            baseagdata.DeleteAllMonitor(accid);
            if (temp != null)
            {
                SEMonitor[] tempMonitor;
                // Folders whose Monitors is null are skipped and get no dictionary entry. A
                // FolderId seen twice makes Dictionary.Add throw ArgumentException, after that
                // folder's monitors were already stored by AddMonitor.
                foreach (SEFolderMonitor folder in temp)
                {
                    tempMonitor = folder.Monitors;
                    if (tempMonitor != null)
                    {
                        monitorInfoList = new List<MonitorInfo>();
                        foreach (SEMonitor monitor in tempMonitor)
                        {
                            monitorInfoList.Add(GetMonitorInfo(monitor));
                        }

                        baseagdata.AddMonitor(accid, monitorInfoList);

                        dictMonitorInfo.Add(folder.FolderId, monitorInfoList);
                    }
                }
            }
            else
            {
                dictMonitorInfo = null;
            }
            return dictMonitorInfo;
        }

        public MonitorFolderInfo GetMonitorFolderInfo(SEFolder folder)
        {
            return new MonitorFolderInfo(folder.FolderId, folder.FolderName);
        }

        public MonitorInfo GetMonitorInfo(SEMonitor monitor)
        {
            MonitorInfo info = new MonitorInfo();
            info.FolderId = monitor.FolderId;
            info.KeywordId = monitor.Id;
            info.AdgroupId = monitor.AdgroupId;
            info.CampaignId = monitor.CampaignId;
            return info;
        }
    }
}
