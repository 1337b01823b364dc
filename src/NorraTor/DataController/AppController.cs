/*
 * Fetches Android and iOS app records through the API client that AGAPICache returns for an
 * account, and keeps the results in static dictionaries shared by the whole process so that later
 * calls skip the remote call. Android lists are cached per account name and iOS apps per app id.
 * When a call fails, the error is logged, null is returned and nothing is cached, so the next call
 * tries again.
 */
using System;
using System.Collections.Generic;
using NorraTor.RENTETIX;
using NorraTor.Function;
using SEAPICommons.common.Entity;

namespace NorraTor.DataController
{
    public class AppController
    {
        /// <summary>
        /// Created lazily on first use. A stored entry is returned for the rest of the process and
        /// never expires.
        /// </summary>
        private static Dictionary<String, List<AndroidApp>> _androidAppCache;

        private static Dictionary<Int64, IosApp> _iosAppCache;

        /// <summary>
        /// 获取公司下所有的应用信息
        /// </summary>
        /// <param name="accName">账户名</param>
        /// <returns></returns>
        public static List<AndroidApp> GetAndroidApps(String accName)
        {
            // A null or empty account name returns null before the cache is created or the API is
            // contacted.
            if (String.IsNullOrEmpty(accName)) return null;
            if (_androidAppCache == null) _androidAppCache = new Dictionary<String, List<AndroidApp>>();

            if (_androidAppCache.ContainsKey(accName)) return _androidAppCache[accName];
            try
            {
                AGAPI agApi = AGAPICache.GetAPIPro((int)EngineType.APP, accName);
                List<AndroidApp> apps = agApi.clService.GetAndroidApps();

                if (_androidAppCache.ContainsKey(accName))
                {
                    _androidAppCache[accName] = apps;
                }
                else
                {
                    _androidAppCache.Add(accName, apps);
                }

                return apps;
            }
            catch (Exception ex)
            {
                CLLog.Error("AppController.GetAndroidApps", ex);
                return null;
            }
        }

        public static IosApp GetIosAppByAppId(String accName, Int64 appId)
        {
            CLLog.Info(String.Format("AppController.GetIosAppByAppId appId = {0}.", appId));
            // An app id of 0 returns null without touching the cache, though the info log above
            // has already recorded the call.
            if (appId == 0) return null;
            if (_iosAppCache == null) _iosAppCache = new Dictionary<Int64, IosApp>();

            // The key is the app id alone, so a cached app is returned whatever accName is passed.
            if (_iosAppCache.ContainsKey(appId)) return _iosAppCache[appId];

            try
            {
                AGAPI agApi = AGAPICache.GetAPIPro((int)EngineType.APP, accName);
                IosApp app = agApi.clService.GetIosAppByAppId(appId);

                if (_iosAppCache.ContainsKey(appId))
                {
                    _iosAppCache[appId] = app;
                }
                else
                {
                    _iosAppCache.Add(appId, app);
                }
                return app;
            }
            catch (Exception ex)
            {
                CLLog.Error(String.Format("AppController.GetIosAppByAppId appId = {0}.", appId), ex);
                return null;
            }
        }
    }
}
