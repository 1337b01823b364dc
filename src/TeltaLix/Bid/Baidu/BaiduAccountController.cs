/*
 * Keeps each account's list of open domains, caching it in memory and also storing it as JSON in a
 * file under the config directory. GetOpenDomains checks the in-memory dictionary under a lock. On
 * a miss it asks the API object for the domains, caches them and passes them to RefreshDomainItem,
 * which rewrites the file. When no API object comes back, it falls back to the list that
 * InitDomainItems loaded from that file. So InitDomainItems must run first for the fallback to
 * find anything. The JSON file name includes the current customer's CID.
 */
using AGBaseEntity.Entity;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Function;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TeltaLix.Bid.Baidu
{
    public class BaiduAccountController
    {
        /// <summary>
        /// Cache keyed by account name and also the lock object; once an account is added, later
        /// calls return its entry without asking the API again for the life of the process.
        /// </summary>
        private static Dictionary<string, string[]> domainDic = new Dictionary<string, string[]>();  

        /// <summary>
        /// Mirror of the JSON file: replaced wholesale by InitDomainItems, updated or appended by
        /// RefreshDomainItem, and scanned by GetDomainsFromLocal.
        /// </summary>
        private static List<DomainItem> domainItems = new List<DomainItem>();

        public static string[] GetOpenDomains(string accName)
        {
            // Stays null when neither the API nor the file has domains, or when an exception is
            // caught and logged.
            string[] domains = null;
            try
            {
                // The lock makes the ContainsKey check and the Add one step, so two callers for
                // the same account cannot both reach Add, which would throw on a duplicate key.
                lock (domainDic)
                {
                    if (!domainDic.ContainsKey(accName))
                    {
                        string msg = null;

                        // The API cache is cleared on every dictionary miss, before GetAPIPro is
                        // called.
                        AGAPICache.ClearAPIsCache();
                        AGAPI api = AGAPICache.GetAPIPro(1, accName, ref msg);
                        if (api != null)
                        {
                            domains = api.OpenDomains;
                            // Null domains are not cached, so the next call for this account tries
                            // the API again.
                            if (domains != null)
                            {
                                domainDic.Add(accName, domains);
                                RefreshDomainItem(accName, domains);
                            }
                        }
                        else
                        {
                            CLLog.Error("BaiduAccountController.GetDomains:msg=" + msg);
                            // The fallback result is not put into domainDic, so each later call
                            // retries the API first.
                            domains = GetDomainsFromLocal(accName);
                            if (domains == null)
                            {
                                CLLog.Error("domains not exist in local.");
                            }
                        }
                    }
                    else
                    {
                        domains = domainDic[accName];
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return domains;
        }

        public static void InitDomainItems()
        {
            try
            {
                // A missing, empty or unreadable file leaves items null, and the current list is
                // kept.
                DomainItem[] items = ReadDomainsFromTxt();
                if (items != null) domainItems = items.ToList<DomainItem>();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Linear scan with an exact, case-sensitive name match; the first match wins, and null
        /// means no entry.
        /// </summary>
        private static string[] GetDomainsFromLocal(string accName)
        {
            string[] domains = null;
            try
            {
                if (domainItems != null)
                {
                    foreach (DomainItem item in domainItems)
                    {
                        if (item.AccName == accName)
                        {
                            domains = item.Domains;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return domains;
        }

        /// <summary>
        /// Updates the first entry for the account, or appends a new one, then rewrites the whole
        /// file. Example: the list holds account A and B is refreshed, so B is appended and the
        /// file holds [A, B].
        /// </summary>
        private static void RefreshDomainItem(string accName, string[] domains)
        {
            try
            {
                bool found = false;
                if (domainItems != null)
                {
                    foreach (DomainItem item in domainItems)
                    {
                        if (item.AccName == accName)
                        {
                            item.Domains = domains;
                            found = true;
                            break;
                        }
                    }
                }
                if (domainItems == null) domainItems = new List<DomainItem>();
                if (!found)
                {
                    DomainItem item = new DomainItem();
                    item.AccName = accName;
                    item.Domains = domains;
                    domainItems.Add(item);
                }

                string json = JsonConvert.SerializeObject(domainItems.ToArray());

                SaveDomain(json);
                CLLog.Error(json);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The path is relative to the working directory and is built the same way as in
        /// ReadDomainsFromTxt; both must stay in step, or the saved file will not be the one that
        /// is read. The file is overwritten, not appended to.
        /// </summary>
        private static void SaveDomain(string json)
        {
            try
            {
                if (!Directory.Exists("config")) Directory.CreateDirectory("config");
                string mappingFile = "domain_" + UserInfoHelper.GetInstance().Account.CustomerCID + ".txt";
                string path = "config\\" + mappingFile;

                StreamWriter sw = new StreamWriter(path);
                sw.Write(json);
                sw.Close();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private static DomainItem[] ReadDomainsFromTxt()
        {
            DomainItem[] items = null;
            try
            {
                if (!Directory.Exists("config")) Directory.CreateDirectory("config");
                string mappingFile = "domain_" + UserInfoHelper.GetInstance().Account.CustomerCID + ".txt";
                string path = "config\\" + mappingFile;

                FileStream fs = null;
                // On first run an empty file is created, so the read yields "" and the method
                // returns null.
                if (!File.Exists(path))
                {
                    fs = File.Create(path);
                }
                else
                {
                    fs = new FileStream(path, FileMode.Open);
                }

                StreamReader sr = new StreamReader(fs);
                string json = sr.ReadToEnd();

                sr.Close();
                fs.Close();

                // An empty file gives null, not an empty array.
                if (!String.IsNullOrEmpty(json))
                {
                    items = JsonConvert.DeserializeObject<DomainItem[]>(json);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return items;
        }
    }
}
